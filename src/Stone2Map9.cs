/*
 * Moves the second player's token along a Route during that player's turn. Update waits until the
 * turn flag, a positive shared dice number and EntryCheck are all set, then starts the Move
 * coroutine. Move walks the token one node per step and applies at most one ladder, snake or hand
 * jump for the square it stops on. It then re-enables rolling and passes the turn to the third
 * player. routePosition, EntryCheck and GameOver are static, so every instance shares them and
 * they keep their values across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone2Map9 : MonoBehaviour 
{
    public Route currentRoute;
    /// <summary>
    /// Index into currentRoute.childNodeList of the node the token stands on. The R key sets it to
    /// 0 before reloading because a static field survives the scene load.
    /// </summary>
    public static int routePosition;

    /// <summary>
    /// Nodes still to walk in the current move, copied from the dice number and counted down by
    /// Move.
    /// </summary>
    public int steps;

    /// <summary>
    /// Gate for starting a move. In this class only the G key raises it and starting a move lowers
    /// it, so one raise starts at most one move.
    /// </summary>
    public static bool EntryCheck;

    /// <summary>
    /// True while Move runs. It stops Update from starting a second coroutine and makes a
    /// re-entered Move exit at once.
    /// </summary>
    bool isMoving;

    public GameObject Player;

    /// <summary>
    /// Extra nodes added to the dice number by the G key. For example, a roll of 3 with WarpPos 5
    /// walks 8 nodes.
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
    public AudioSource lose;
    public AudioSource hand;

    // Update is called once per frame
    void Update()
    {
        // Checked every frame whatever the turn: any position past 40 marks the game lost.
        if (routePosition > 40)
        {
            GameOver = true;
            TurnManager.lose = true;
        }

        if (TurnManager.P2)
        {
            YourTurn.text = "CandyTurn";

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

            // A zero dice number means nothing was rolled, and isMoving blocks overlap. Lowering
            // EntryCheck straight after keeps later frames from restarting the same move.
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck)
            {

                steps = DiceNumberTextScript.diceNumber;

                EntryCheck = false;
                Debug.Log("Player2 Rolled Is " + steps.ToString());
                StartCoroutine(Move());
            }
        }
    }

    IEnumerator Move()
    {
        if (TurnManager.P2)
        {
            if (isMoving) 
                yield break;

            isMoving = true;

            while (steps > 0)
            {
                routePosition++;
                // Wraps to 0 when the index reaches the node count, so the list lookup below stays
                // in range.
                routePosition %= currentRoute.childNodeList.Count;

                // Squares 11–20, 31–40, 51–60, 71–80 and 91 onward turn the model 180°. All other
                // squares reset it to 0°, so the facing flips every block of ten.
                if (routePosition >= 11 && routePosition <= 20 || routePosition >= 31 && routePosition <= 40 || routePosition >= 51 && routePosition <= 60 || routePosition >= 71 && routePosition <= 80 || routePosition >= 91 )
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 180, 0);

                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }

                    Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                    // Each call moves one frame's distance. Yielding null resumes on the next
                    // frame until the node is reached.
                    while (MoveToNextNode(nextPos))
                    {
                        yield return null;
                    }

                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();

            }

            // Jumps are tested in this fixed order. No jump target equals a square tested later,
            // so at most one jump happens per move; for example, stopping on 10 climbs to 35 and
            // every later test fails.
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

            // Snakes send the token back: 29 to 2, 37 to 18 and 40 to 22.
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

            // Hand squares 6 and 11 push the token forward, and 17, 23, 30 and 36 pull it back;
            // all of them land on 15.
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

            // Cleared before the turn changes so the next move can start and the dice can be
            // rolled again.
            isMoving = false;
            DiceScriptMap9.CanRoll = true;
            // steps started positive and drops by one per node, so it is 0 here after every
            // completed walk.
            if (steps == 0)
            {
                // Parks the dice cube at a fixed spot. Zeroing the shared dice number stops Update
                // from starting another move before the next roll.
                Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnTwoToThree();
                Debug.Log("End Turn2");
            }


            if (GameOver && TurnManager.lose == true)
            {
                EntryCheck = false;
                lose.Play();
                // Invoke finds EscMenu by name, so renaming that method breaks the delayed menu.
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
    /// Writes one frame's step towards goal into transform.position and returns true until the
    /// token is there; at SpeedMove 5 and a 0.02 s frame that is 0.1 units. Vector3 inequality uses
    /// Unity's small tolerance, so a tiny remaining gap counts as arrived.
    /// </summary>
    bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }

}
