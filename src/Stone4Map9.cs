/*
 * Controls the fourth player's token on the shared route. Update waits for the P4 turn flag, a
 * positive shared dice number and EntryCheck, then starts Move. Move walks one node per step,
 * applies at most one ladder, snake or hand jump, and reopens the dice. It then passes the turn
 * back to the first player. The position and game-over flags are static, so they persist across
 * scene loads and are shared by all instances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone4Map9 : MonoBehaviour 
{
    public Route currentRoute;
    /// <summary>
    /// Node index of the token. As a static, it must be zeroed by hand on restart.
    /// </summary>
    public static int routePosition;

    /// <summary>
    /// Count of nodes left to walk, taken from the dice and lowered once per node.
    /// </summary>
    public int steps;

    /// <summary>
    /// Raised by G in this class and cleared when a move starts, so each raise allows one move.
    /// </summary>
    public static bool EntryCheck;

    /// <summary>
    /// Set during Move so Update cannot launch an overlapping coroutine.
    /// </summary>
    bool isMoving;

    public GameObject Player;

    /// <summary>
    /// Added to the dice number when G is pressed. For example, 6 plus WarpPos 3 walks 9 nodes.
    /// </summary>
    public int WarpPos;

    public GameObject EscMenuSceneMap1;
    public GameObject EscMenuSceneMap1UnPass;

    public static bool GameOver;

    public GameObject Cube;

    public Text YourTurn;

    public AudioSource MovePos;
    public AudioSource SnakeEat;
    public AudioSource Ladder;
    public AudioSource hand;
    public AudioSource lose;

    // Update is called once per frame
    void Update()
    {

        // Evaluated every frame regardless of turn: passing square 40 marks the game lost.
        if(routePosition > 40)
        {
            GameOver = true;
            TurnManager.lose = true;
        }
        

        if (TurnManager.P4)
        {
            YourTurn.text = "TissueTurn";

            if (Input.GetKeyDown(KeyCode.R))
            {
                routePosition = 0;
                SceneManager.LoadScene("map9");
            }


            if (Input.GetKeyDown(KeyCode.G))
            {
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }

            // Needs a rolled value, no move in progress, and the one-shot EntryCheck, which is
            // cleared right away.
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck)
            {

                steps = DiceNumberTextScript.diceNumber;

                EntryCheck = false;
                Debug.Log("Player4 Rolled Is " + steps.ToString());
                StartCoroutine(Move());
            }
        }
    }
    IEnumerator Move()
    {
        if (TurnManager.P4)
        {
            if (isMoving) 
                yield break;

            isMoving = true;

            while (steps > 0)
            {
                routePosition++;
                // Wraps the index to 0 at the node count so the list lookup is always in range.
                routePosition %= currentRoute.childNodeList.Count;

                // Squares 11–20, 31–40, 51–60, 71–80 and 91 upward rotate the model 180°; other
                // squares face 0°.
                if (routePosition >= 11 && routePosition <= 20 || routePosition >= 31 && routePosition <= 40 || routePosition >= 51 && routePosition <= 60 || routePosition >= 71 && routePosition <= 80 || routePosition >= 91)
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 180, 0);

                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }

                    Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                    // Yields a frame between each small step until the token reaches the node.
                    while (MoveToNextNode(nextPos))
                    {
                        yield return null;
                    }

                // Waits 0.1 s per node, then counts the step and plays the step sound.
                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();

            }

            // Tested in a fixed order after walking. No jump lands on a later-tested square, so
            // one jump at most; for example, 4 climbs to 32 and nothing more applies.
            if (routePosition == 4)
            {
                routePosition = routePosition + 28;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 10)
            {
                routePosition = routePosition + 25;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            // Snake squares 29, 37 and 40 drop the token to 2, 18 and 22.
            if (routePosition == 29)
            {
                routePosition = routePosition - 27;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 37)
            {
                routePosition = routePosition - 19;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 40)
            {
                routePosition = routePosition - 18;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            // Hand squares all end on 15: 6 and 11 advance, while 17, 23, 30 and 36 retreat.
            if (routePosition == 6)
            {
                routePosition = routePosition + 9;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                hand.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 11)
            {
                routePosition = routePosition + 4;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                hand.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 17)
            {
                routePosition = routePosition - 2;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                hand.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 23)
            {
                routePosition = routePosition - 8;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                hand.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 30)
            {
                routePosition = routePosition - 15;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                hand.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 36)
            {
                routePosition = routePosition - 21;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                hand.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            // Both are reset before the turn change so the next player can roll and move.
            isMoving = false;
            DiceScriptMap9.CanRoll = true;
            // steps reaches 0 at the end of any finished walk, so this runs after each move.
            if (steps == 0)
            {
                // Moves the dice cube to a fixed spot and zeroes the dice number so Update cannot
                // restart a move from it.
                Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnFourToOne();
                Debug.Log("End Turn4");
            }


            // Uses the flag that Update raised when the position passed 40, and shows the menu 6 s
            // later.
            if (GameOver && TurnManager.lose == true)
            {
                EntryCheck = false;
                lose.Play();
                // Invoke resolves EscMenu by name, so the method name must not change.
                Invoke("EscMenu", 6f);
            }
        }
    }

    public void EscMenu()
    {
        EscMenuSceneMap1UnPass.SetActive(true);
    }

    public float SpeedMove = 5f;

    /// <summary>
    /// Advances transform.position by SpeedMove × deltaTime towards goal. It returns false once
    /// Unity's tolerant comparison sees the goal reached; at speed 5 and 0.02 s per frame, each
    /// step is 0.1 units.
    /// </summary>
    bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }

}
