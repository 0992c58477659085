/*
 * Moves player one's piece along a Route on map5 during its turn. Update reads the rolled number
 * from DiceNumberTextScript and, when EntryCheck allows, starts the Move coroutine. Move steps
 * node by node, applies at most one ladder or snake jump from each listed square, and then hands
 * the turn on through TurnManager. routePosition, EntryCheck and GameOver are static so
 * SceneMap5Manager.SetToDefault can reset them. Update also keeps only the skin matching
 * playerSelection.IndexCharacter visible, and declares a win once the position passes 89.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Stone1Map5 : MonoBehaviour
{
	
	public Route currentRoute;
	/// <summary>
	/// Index into currentRoute.childNodeList of the node the piece stands on.
	/// </summary>
	public static int routePosition;
	public int steps;
	/// <summary>
	/// Gate for starting a move. It is cleared when a move begins, so one roll starts only one
	/// Move.
	/// </summary>
	public static bool EntryCheck = false;
	/// <summary>
	/// True while Move runs, so a second coroutine started meanwhile exits at once.
	/// </summary>
	bool isMoving = false; 
	public float SpeedMove = 5f;
	public GameObject Player;
	/// <summary>
	/// Added to the current roll when Backslash is pressed.
	/// </summary>
	public int WarpPos;
	public GameObject EscMenuSceneMap1;
	public static bool GameOver = false;
	public GameObject Cube;
	public Text YourTurn;
	public static GameObject Skin0;
	public static GameObject Skin1;
	public static GameObject Skin2;
	public static GameObject Skin3;
	public static GameObject Skin4;
	public static GameObject Skin5;
	public static GameObject Skin6;
	public static GameObject Skin7;
	public static GameObject Skin8;
	public static GameObject Skin9;

	
	public AudioSource MovePos;
	public AudioSource SnakeEat;
    public AudioSource Ladder;
    public AudioSource victory;
    

    void Start()
    {
    	// GameObject.Find returns only active objects, so each skin must be active when Start
    	// runs, or Update fails on a null reference.
    	Skin0 = GameObject.Find("player");
		Skin1 = GameObject.Find("alien");
		Skin2 = GameObject.Find("bikecycle");
		Skin3 = GameObject.Find("BRUN BRUN");
		Skin4 = GameObject.Find("candy");
		Skin5 = GameObject.Find("Hoodie");
		Skin6 = GameObject.Find("picky");
		Skin7 = GameObject.Find("pink");
		Skin8 = GameObject.Find("tissue");
		Skin9 = GameObject.Find("viking");
    }
    

	void Update()
	{
		
		// Shows exactly one of the ten skins; an index outside 0 to 9 leaves them as they are.
		if(playerSelection.IndexCharacter == 0)
		{
			Skin0.SetActive(true);
			Skin1.SetActive(false);
			Skin2.SetActive(false);
			Skin3.SetActive(false);
			Skin4.SetActive(false);
			Skin5.SetActive(false);
			Skin6.SetActive(false);
			Skin7.SetActive(false);
			Skin8.SetActive(false);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 1)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(true);
			Skin2.SetActive(false);
			Skin3.SetActive(false);
			Skin4.SetActive(false);
			Skin5.SetActive(false);
			Skin6.SetActive(false);
			Skin7.SetActive(false);
			Skin8.SetActive(false);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 2)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(false);
			Skin2.SetActive(true);
			Skin3.SetActive(false);
			Skin4.SetActive(false);
			Skin5.SetActive(false);
			Skin6.SetActive(false);
			Skin7.SetActive(false);
			Skin8.SetActive(false);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 3)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(false);
			Skin2.SetActive(false);
			Skin3.SetActive(true);
			Skin4.SetActive(false);
			Skin5.SetActive(false);
			Skin6.SetActive(false);
			Skin7.SetActive(false);
			Skin8.SetActive(false);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 4)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(false);
			Skin2.SetActive(false);
			Skin3.SetActive(false);
			Skin4.SetActive(true);
			Skin5.SetActive(false);
			Skin6.SetActive(false);
			Skin7.SetActive(false);
			Skin8.SetActive(false);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 5)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(false);
			Skin2.SetActive(false);
			Skin3.SetActive(false);
			Skin4.SetActive(false);
			Skin5.SetActive(true);
			Skin6.SetActive(false);
			Skin7.SetActive(false);
			Skin8.SetActive(false);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 6)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(false);
			Skin2.SetActive(false);
			Skin3.SetActive(false);
			Skin4.SetActive(false);
			Skin5.SetActive(false);
			Skin6.SetActive(true);
			Skin7.SetActive(false);
			Skin8.SetActive(false);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 7)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(false);
			Skin2.SetActive(false);
			Skin3.SetActive(false);
			Skin4.SetActive(false);
			Skin5.SetActive(false);
			Skin6.SetActive(false);
			Skin7.SetActive(true);
			Skin8.SetActive(false);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 8)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(false);
			Skin2.SetActive(false);
			Skin3.SetActive(false);
			Skin4.SetActive(false);
			Skin5.SetActive(false);
			Skin6.SetActive(false);
			Skin7.SetActive(false);
			Skin8.SetActive(true);
			Skin9.SetActive(false);
		}
		else if (playerSelection.IndexCharacter == 9)
		{
			Skin0.SetActive(false);
			Skin1.SetActive(false);
			Skin2.SetActive(false);
			Skin3.SetActive(false);
			Skin4.SetActive(false);
			Skin5.SetActive(false);
			Skin6.SetActive(false);
			Skin7.SetActive(false);
			Skin8.SetActive(false);
			Skin9.SetActive(true);
		}
		
		// Reaching index 90 or beyond ends the game as a win for this piece.
		if(routePosition > 89)
		{
			GameOver = true;
			TurnManager.win = true;
		}
		
		
		
		if 	 	(TurnManager.P1)
		{
			YourTurn.text = "YourTurn";
			// Adds WarpPos to the current roll and reopens EntryCheck, so a move can start from
			// that total.
			if 	(Input.GetKeyDown(KeyCode.Backslash))
			{
				DiceNumberTextScript.diceNumber += WarpPos;
				EntryCheck = true;
			}
			// Starts only once a positive roll exists and no move is running. EntryCheck is then
			// cleared, so later frames with the same roll do nothing.
			if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck == true)
			{
				steps = DiceNumberTextScript.diceNumber;
				EntryCheck = false;
				Debug.Log("Player1 Rolled Is " + steps.ToString());
				StartCoroutine(Move());
			}
		}
	}
	
	IEnumerator Move ()
	{
		
		// If the turn changed before the coroutine starts, it does nothing.
		if 		(TurnManager.P1)
		{
			if (isMoving)
			{
				yield break;
			}
			isMoving = true;
			
			while (steps > 0)
				{
					routePosition++;
					// Wraps back to node 0 past the route's end; with 100 nodes, for example, 99 +
					// 1 becomes 0.
					routePosition %= currentRoute.childNodeList.Count;
					
					// Faces the piece backward on indices 11–20, 31–40, 51–60, 71–80 and from 91
					// on, and forward everywhere else.
					if(routePosition >= 11 && routePosition <= 20 || routePosition >= 31 && routePosition <= 40 || routePosition >= 51 && routePosition <= 60 || routePosition >= 71 && routePosition <= 80 || routePosition >= 91 )
					{
						Player.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
					}
					else
					{
						Player.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					}
					
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					
					// Each MoveToNextNode call covers one frame's distance, so this loop waits
					// frame by frame until the node is reached.
					while (MoveToNextNode(nextPos)) { yield return null; }
					
					yield return new WaitForSeconds(0.1f);
					steps--;
					
					MovePos.Play();
				}
				
				
				// Ladder checks run once each, in this order, on the final landing node; ending on
				// 9 moves the piece to 15, and ending on 17 moves it to 52. Only a check further
				// down this sequence can act on the new index.
				if(routePosition == 9)
				{
					routePosition = routePosition + 6;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					Ladder.Play();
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
				
				// Snake checks follow the ladders: 19 drops to 8 and 57 drops to 5. Landing on 88
				// drops the piece to 83, and because the 83 check sits earlier, it is not applied
				// again.
				if(routePosition == 19)
				{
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
					routePosition = routePosition - 5;
					Vector3 nextPos  = currentRoute.childNodeList[routePosition].position;
					SnakeEat.Play();
					while (MoveToNextNode(nextPos)) {yield return null; }
				}
				
				// Frees the piece and lets the dice roll again before the turn is handed over.
				isMoving = false;
				DiceScriptMap5.CanRoll = true;
				
				// The walk loop exits with steps at 0, so this runs after each move. It puts the
				// dice cube back at a fixed position, clears the roll and passes the turn to the
				// next player.
				if (steps == 0)
				{
					Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
					DiceNumberTextScript.diceNumber = 0;
					TurnManager.TurnOneToTwo();
					Debug.Log("End Turn1");
				}
				
				// On a win, plays the victory sound, unlocks LevelManager.Level6 and blocks
				// further moves. EscMenu then opens the end menu after six seconds.
				if (GameOver == true && TurnManager.win == true)
				{
					victory.Play();
					LevelManager.Level6 = true;
					EntryCheck = false;
					Invoke("EscMenu", 6f);
					
				}
		}
	}
	
	public void EscMenu()
	{
		EscMenuSceneMap1.SetActive(true);
	}
		
	 /// <summary>
	 /// Moves the piece toward goal by SpeedMove times the frame time and returns true while it has
	 /// not arrived. MoveTowards never overshoots, so the piece ends exactly on goal and the method
	 /// then returns false.
	 /// </summary>
	 bool MoveToNextNode (Vector3 goal)
	{
			return goal != (transform.position = Vector3.MoveTowards( transform.position, goal, SpeedMove * Time.deltaTime));
	}
}
