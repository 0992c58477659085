/*
 * Runs the third player's token on the same route and board rules as the other players. Update
 * waits for the P3 turn flag, a positive shared dice number and EntryCheck before starting Move.
 * Move walks node by node, applies at most one ladder, snake or hand jump and returns control to
 * the dice. It then hands the turn to the fourth player. Static position and flags are shared by
 * all instances of this class and survive scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone3Map9 : MonoBehaviour 
{
    public Route currentRoute;
    /// <summary>
    /// Current node index in currentRoute.childNodeList. It is static, so the R key zeroes it
    /// before reloading the scene.
    /// </summary>
    public static int routePosition;

    /// <summary>
    /// Remaining nodes for this move; Move decrements it once per node.
    /// </summary>
    public int steps;

    /// <summary>
    /// One-shot permission to start a move. Here it is raised only by the G key and cleared as the
    /// move starts.
    /// </summary>
    public static bool EntryCheck;

    /// <summary>
    /// Guards against two Move coroutines running at once.
    /// </summary>
    bool isMoving;

    public GameObject Player;

    /// <summary>
    /// Nodes added to the dice number on G. For example, a roll of 2 with WarpPos 4 walks 6 nodes.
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
        // Runs on every frame for every player: a position above 40 flags the game as lost.
        if (routePosition > 40)
        {
            GameOver = true;
            TurnManager.lose = true;
        }

        if (TurnManager.P3)
        {
            YourTurn.text = "VikingTurn";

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

            // Starts a move only once per raise of EntryCheck, only with a positive roll, and
            // never while a move is running.
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck)
            {

                steps = DiceNumberTextScript.diceNumber;

                EntryCheck = false;
                Debug.Log("Player3 Rolled Is " + steps.ToString());
                StartCoroutine(Move());
            }
        }
    }

    IEnumerator Move()
    {
        if (TurnManager.P3)
        {
            if (isMoving) 
                yield break;

            isMoving = true;

            while (steps > 0)
            {
                routePosition++;
                // Keeps the index below the node count by wrapping it back to 0.
                routePosition %= currentRoute.childNodeList.Count;

                // Every other block of ten squares (11–20, 31–40, …, 91 onward) faces the model
                // 180°; the rest face 0°.
                if (routePosition >= 11 && routePosition <= 20 || routePosition >= 31 && routePosition <= 40 || routePosition >= 51 && routePosition <= 60 || routePosition >= 71 && routePosition <= 80 || routePosition >= 91)
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 180, 0);

                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                    // Moves one frame's distance per loop and resumes next frame until the node is
                    // reached.
                    while (MoveToNextNode(nextPos))
                    {
                        yield return null;
                    }

                // Pause 0.1 s on each node before counting the step and playing the step sound.
                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();

            }

            // Ladders: 4 climbs to 32 and 10 climbs to 35. Since no jump lands on a square tested
            // later, one jump at most applies.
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

            // Snakes: 29 drops to 2, 37 to 18 and 40 to 22.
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

            // Hands: 6 and 11 move forward, and 17, 23, 30 and 36 move back, all to square 15.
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

            // Reset before the turn passes, so the next player's roll and move are not blocked.
            isMoving = false;
            DiceScriptMap9.CanRoll = true;
            // A walk ends only with steps at 0, so this branch follows each finished move.
            if (steps == 0)
            {
                // Returns the dice cube to a fixed spot and clears the dice number so no second
                // move starts from it.
                Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnThreeToFour();
                Debug.Log("End Turn3");
            }


            // GameOver is raised in Update when the position passes 40. The lose menu shows 6 s
            // after the sound.
            if (GameOver && TurnManager.lose == true)
            {
                EntryCheck = false;
                lose.Play();
                // The method is looked up by name, so EscMenu must keep this name.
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
    /// Moves transform.position one frame's step towards goal and reports whether it is still
    /// short. Unity's tolerant Vector3 comparison ends the loop once the gap is tiny.
    /// </summary>
    bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }

}
