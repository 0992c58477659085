/*
 * Moves player two's piece on the map5 board. A roll in DiceScriptMap5 arms EntryCheck and zeroes
 * diceNumber, and DiceCheckZoneScriptMap5 writes the face once the dice rests. Update then copies
 * that positive number into steps and starts Move. Move walks one route node per step, applies the
 * fixed snake or ladder jump, reopens DiceScriptMap5.CanRoll and passes the turn on through
 * TurnManager.TurnTwoToThree. GameOver and TurnManager.lose are set once routePosition passes 89
 * and end in the lose sound and a delayed menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Stone2Map5 : MonoBehaviour
{
	
	public Route currentRoute;
	/// <summary>
	/// Static index into currentRoute.childNodeList. It survives scene loads, so the R restart
	/// zeroes it by hand.
	/// </summary>
	public static int routePosition;
	public int steps;
	/// <summary>
	/// DiceScriptMap5 sets this to true when a roll starts, and sets it to false every frame while
	/// any stone's GameOver is set. Update clears it when it starts a move.
	/// </summary>
	public static bool EntryCheck = false;
	/// <summary>
	/// Guards against a second Move coroutine for the same roll.
	/// </summary>
	bool isMoving = false; 
	public float SpeedMove = 5f;
	public GameObject Player;
	public int WarpPos;
	public GameObject EscMenuSceneMap1;
	public GameObject EscMenuSceneMap1UnPass;
	/// <summary>
	/// Read by DiceScriptMap5 to stop all rolling once it is true.
	/// </summary>
	public static bool GameOver = false;
	public GameObject Cube;
	public Text YourTurn;
	
	public AudioSource MovePos;
	public AudioSource SnakeEat;
    public AudioSource Ladder;
    public AudioSource lose;
    
  

	void Update()
	{
		
		if(routePosition > 89)
		{
			// Checked every frame, whoever's turn it is. For example, position 90 sets both flags.
			GameOver = true;
			TurnManager.lose = true;
		}
		
		
		
		if 	 	(TurnManager.P2)
		{
			YourTurn.text = "CandyTurn";
			
			if 	(Input.GetKeyDown(KeyCode.R))
			{
				// Static fields outlive LoadScene, hence the explicit reset.
				routePosition = 0;
				UnityEngine.SceneManagement.SceneManager.LoadScene("map5");
			}
			
			
			if 	(Input.GetKeyDown(KeyCode.G))
			{
				// Adds WarpPos to the current number and arms a move. With diceNumber 3 and
				// WarpPos 5, an 8-step move starts below in the same frame.
				DiceNumberTextScript.diceNumber += WarpPos;
				EntryCheck = true;
			}
			// Starting the move clears EntryCheck, so the same dice number is never consumed
			// twice.
			if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck == true)
			{
				steps = DiceNumberTextScript.diceNumber;
				EntryCheck = false;
				Debug.Log("Player2 Rolled Is " + steps.ToString());
				StartCoroutine(Move());
			}
		}
	}
	
	/// <summary>
	/// Coroutine that walks, jumps and then ends the turn. It runs synchronously up to its first
	/// yield, so the P2 and isMoving checks see the state that Update just checked.
	/// </summary>
	IEnumerator Move ()
	{
		
		if 		(TurnManager.P2)
		{
			if (isMoving)
			{
				yield break;
			}
			isMoving = true;
			
			// One node per pass, so steps is 0 when the loop ends.
			while (steps > 0)
				{
					routePosition++;
					// Restarts at 0 at the node count. The next test turns the player 180 degrees
					// on squares 11-20, 31-40, 51-60, 71-80 and 91 up.
					routePosition %= currentRoute.childNodeList.Count;
					
					if(routePosition >= 11 && routePosition <= 20 || routePosition >= 31 && routePosition <= 40 || routePosition >= 51 && routePosition <= 60 || routePosition >= 71 && routePosition <= 80 || routePosition >= 91 )
					{
						Player.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
					}
					else
					{
						Player.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					}
					
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					
					// Yields frame by frame until the node is reached, then pauses 0.1 s per step.
					while (MoveToNextNode(nextPos)) { yield return null; }
					
					yield return new WaitForSeconds(0.1f);
					steps--;
					
					MovePos.Play();
				}
				
				
				if(routePosition == 9)
				{
					// The jumps are single-pass ifs in this order. Ladders run 9 to 15, 17 to 52,
					// 39 to 40, 60 to 61, 67 to 74 and 79 to 84, then the snakes follow. No
					// destination hits a later trigger.
					routePosition = routePosition + 6;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					Ladder.Play();
					// A jump glides straight to the target node without visiting the squares in
					// between.
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 17)
				{
					routePosition = routePosition + 35;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					Ladder.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 39)
				{
					routePosition = routePosition + 1;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					Ladder.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 60)
				{
					routePosition = routePosition + 1;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					Ladder.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 67)
				{
					routePosition = routePosition + 7;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					Ladder.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 79)
				{
					routePosition = routePosition + 5;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					Ladder.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 19)
				{
					// Snakes run 19 to 8, 30 to 24, 55 to 41, 57 to 5, 83 to 77 and 88 to 83.
					routePosition = routePosition - 11;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					SnakeEat.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 30)
				{
					routePosition = routePosition - 6;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					SnakeEat.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 55)
				{
					routePosition = routePosition - 14;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					SnakeEat.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 57)
				{
					routePosition = routePosition - 52;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					SnakeEat.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 83)
				{
					routePosition = routePosition - 6;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					SnakeEat.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				if(routePosition == 88)
				{
					// Landing on 88 ends on 83. The check for 83 sits earlier, so the piece does
					// not drop again to 77.
					routePosition = routePosition - 5;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					SnakeEat.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				isMoving = false;
				// DiceScriptMap5 rolls on its own whenever CanRoll is true on a P2, P3 or P4 turn,
				// so reopening it here lets the next turn roll without a key press.
				DiceScriptMap5.CanRoll = true;
				
				// Resets the cube and dice number, then hands the turn on.
				if (steps == 0)
				{
					Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
					DiceNumberTextScript.diceNumber = 0;
					TurnManager.TurnTwoToThree();
					Debug.Log("End Turn2");
				}
				
				// Runs after the hand-off. Clearing EntryCheck stops further moves, and EscMenu
				// runs six seconds later through Invoke.
				if (GameOver == true && TurnManager.lose == true)
				{
					lose.Play();
					EntryCheck = false;
					Invoke("EscMenu", 6f);
				}
		}
	}
	
	public void EscMenu()
	{
		// Reached through the Invoke in Move; it just activates the menu object.
		EscMenuSceneMap1UnPass.SetActive(true);
	}
		
	 bool MoveToNextNode (Vector3 goal)
	{
			// Assigns the stepped position and returns true until it equals goal. MoveTowards
			// lands exactly on goal once the remaining distance is within one step. For example,
			// 0.5 units at 5 units/s and 0.02 s frames takes 5 calls.
			return goal != (transform.position = Vector3.MoveTowards( transform.position, goal, SpeedMove * Time.deltaTime));
	}
}
