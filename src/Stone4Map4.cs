/*
 * Moves player four's piece along the Map4 route while TurnManager.P4 is set. Update takes a
 * positive DiceNumberTextScript.diceNumber as steps once EntryCheck is armed and no move is
 * running, then starts Move. Move walks one node per step and applies the snake or ladder jump for
 * its square. It then resets the cube and number, reopens DiceScriptMap4.CanRoll and hands the
 * turn back to player one through TurnManager.TurnFourToOne. The statics routePosition, EntryCheck
 * and GameOver are per class. A position past 81 sets GameOver and TurnManager.lose, which end in
 * the lose sound and a delayed menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Stone for checker and movement
public class Stone4Map4 : MonoBehaviour
{
    public Route currentRoute;
    /// <summary>
    /// Static index into currentRoute.childNodeList. It keeps its value across scene loads, so the
    /// R restart zeroes it before reloading.
    /// </summary>
    public static int routePosition;
    public int steps;
    /// <summary>
    /// Gate for one move, cleared by Update as soon as that move starts.
    /// </summary>
    public static bool EntryCheck;
    /// <summary>
    /// Held true during the walk and jump so that Update cannot launch an overlapping Move.
    /// </summary>
    bool isMoving = false;
    public GameObject Player;
    public int WarpPos;
    /// <summary>
    /// Speed for MoveTowards in units per second. At 5 and 0.02 s frames, that is 0.1 units per
    /// frame.
    /// </summary>
    public float SpeedMove = 5f;
    public GameObject EscMenuSceneMap1, EscMenuSceneMap1UnPass;
    /// <summary>
    /// Set to true by Update once routePosition passes 81; nothing in this class sets it back.
    /// </summary>
    public static bool GameOver;
    public GameObject Cube;

    public Text YourTurn;

    //Sound Effect
    public AudioSource MovePos, SnakeEat, Ladder, lose;

    // Update is called once per frame
    void Update()
    {
        //Check Skip Map to Last
        if (routePosition > 81)
        {
            // Checked every frame regardless of whose turn it is. For example, position 90 sets
            // both flags.
            GameOver = true;
            TurnManager.lose = true;
        }

        if (TurnManager.P4)
        {
            //Condition On screen
            YourTurn.text = "TissueTurn";

            //Condition Restart button
            if (Input.GetKeyDown(KeyCode.R))
            {
                // LoadScene leaves static fields untouched, so the position is cleared explicitly.
                routePosition = 0;
                SceneManager.LoadScene("Map4");
            }

            //Check Duplicated step 
            if (Input.GetKeyDown(KeyCode.G))
            {
                // Stacks WarpPos on the current number and arms a move. With diceNumber 1 and
                // WarpPos 9, a 10-step move starts this same frame.
                DiceNumberTextScript.diceNumber = DiceNumberTextScript.diceNumber + WarpPos;
                EntryCheck = true;
            }

            // Starts a move only for a positive number with no move running and EntryCheck armed,
            // then disarms EntryCheck so the number is used once.
            if (DiceNumberTextScript.diceNumber > 0)
            {
                if (isMoving == false)
                {
                    if (EntryCheck == true)
                    {
                        steps = DiceNumberTextScript.diceNumber;
                        EntryCheck = false;
                        Debug.Log("Player4 Rolled Is " + steps.ToString());
                        StartCoroutine(Move());
                    }
                }
            }
        }
    }
    /// <summary>
    /// Coroutine for the whole turn: steps, jumps, hand-off, then the lose check. It runs
    /// synchronously up to its first yield, so the P4 and isMoving checks agree with Update.
    /// </summary>
    IEnumerator Move()
    {
        if (TurnManager.P4)
        {
            if (isMoving)
            {
                yield break;
            }
            isMoving = true;

            // Each pass moves one node. A roll of 3 runs three passes and ends with steps at 0.
            while (steps > 0)
            {
                routePosition++;
                Vector3 nextPos;
                // Restarts at 0 at the node count. The next test faces the player backwards on
                // 11-20, 31-40, 51-60, 71-80 and 91 up, so square 20 faces back and square 30
                // faces forward.
                routePosition %= currentRoute.childNodeList.Count;

                    //Change position for step forward: Face Forward / Face Backward
                    if ((routePosition >= 11 && routePosition <= 20) || (routePosition >= 31 && routePosition <= 40) || (routePosition >= 51 && routePosition <= 60) || (routePosition >= 71 && routePosition <= 80) || (routePosition >= 91))
                {
                    //Face backward
                    Player.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
                }
                else
                {
                    //Face forward
                    Player.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
                }

                nextPos = currentRoute.childNodeList[routePosition].position;


                // Waits frame by frame until the node is reached, then pauses 0.1 s before
                // counting the step.
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
                yield return new WaitForSeconds(0.1f);
                steps--;

                //Sound for move
                MovePos.Play();
            }

            //Snake and ladder on map position
            if (routePosition == 3)
            {
                // Jump checks run once, in order, ladders first: 3 to 58, 26 to 48 and 52 to 70.
                // No target matches a later trigger, so jumps never chain.
                routePosition = routePosition + 55;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                //Sound for move
                Ladder.Play();

                // The piece glides straight to the target rather than walking the nodes in
                // between.
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 26)
            {
                routePosition = routePosition + 22;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                //Sound for move
                Ladder.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 52)
            {
                routePosition = routePosition + 18;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                //Sound for move
                Ladder.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 21)
            {
                // Snakes run 21 to 17, 44 to 37, 60 to 56, 78 to 72 and 57 to 13.
                routePosition = routePosition - 4;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                //Sound for move
                SnakeEat.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 44)
            {
                routePosition = routePosition - 7;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                //Sound for move
                SnakeEat.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 60)
            {
                routePosition = routePosition - 4;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                //Sound for move
                SnakeEat.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 78)
            {
                routePosition = routePosition - 6;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                //Sound for move
                SnakeEat.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 57)
            {
                routePosition = routePosition - 44;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                //Sound for move
                SnakeEat.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            // Reopened before the turn passes so the next roll's move is not blocked.
            isMoving = false;
            DiceScriptMap4.CanRoll = true;


            //////////////////////////////////////////////////////
            //Code for end turn
            if (steps == 0)
            {
                //Reset Cube
                Cube.transform.position = new Vector3(-5.5f, 102.0f, 3.5f);

                //Reset Dice Number
                DiceNumberTextScript.diceNumber = 0;

                //Change to Next turn
                TurnManager.TurnFourToOne();
                Debug.Log("End Turn4");
            }

            //Game Over
            if (GameOver == true)
            {
                // Runs after TurnFourToOne. Clearing EntryCheck blocks further moves, and EscMenu
                // runs after 6 seconds through Invoke.
                if (TurnManager.lose == true)
                {
                    EntryCheck = false;
                    lose.Play();
                    Invoke("EscMenu", 6f);
                }
            }
        }
    }
    public void EscMenu()
    {
        // Invoked by name from Move; it activates the menu object.
        EscMenuSceneMap1UnPass.SetActive(true);
    }

    bool MoveToNextNode(Vector3 goal)
    {
        // Steps toward goal and returns true while still short of it. MoveTowards returns goal
        // exactly once the gap fits in one step, which ends the loop. For example, 1.5 units at
        // 0.1 units per frame takes 15 calls.
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
