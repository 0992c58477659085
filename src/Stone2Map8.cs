/*
 * Moves the second player's stone along currentRoute's waypoints on map 8. Update waits until it
 * is P2's turn, the shared roll is positive and EntryCheck is armed. Then it copies the roll into
 * steps and starts Move. Move walks one node per step, applies a ladder or snake on the final
 * square, re-enables rolling, clears the roll and passes the turn to player three. routePosition,
 * EntryCheck and GameOver are static, so other scripts set and read them and they persist across
 * scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone2Map8 : MonoBehaviour
{
    //WayPoint
    public Route currentRoute;
    /// <summary>
    /// Index into currentRoute.childNodeList; static, so it is shared by every instance and reset
    /// by SceneMap8Manager.SetToDefault.
    /// </summary>
    public static int routePosition;

    //Stone
    public int steps;
    /// <summary>
    /// Armed by DiceScriptMap8 at each throw and cleared here when a walk starts, so one roll
    /// starts at most one walk.
    /// </summary>
    public static bool EntryCheck = false;
    private bool isMoving = false;
    public float SpeedMove = 5f;
    public GameObject Player;
    public int WarpPos;

    //Menu
    public GameObject EscMenuSceneMap1;
    public GameObject EscMenuSceneMap1UnPass;
    public static bool GameOver = false;

    //Scripts
    public GameObject Cube;
    public Text YourTurn;
    public AudioSource MovePos, SnakeEat, Ladder,lose;

    private void Update()
    {
        ///Centorl
        if (routePosition > 67)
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
                SceneManager.LoadScene("map8");
            }
            // G adds WarpPos to the current roll and re-arms entry. A roll of 3 with WarpPos 10
            // walks 13 nodes; with no roll yet, it walks WarpPos nodes.
            if (Input.GetKeyDown(KeyCode.G))
            {
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }
            // The > 0 test skips the 0 written at throw time until a face is reported. EntryCheck
            // is cleared before StartCoroutine so the next frame cannot start a second walk.
            if (DiceNumberTextScript.diceNumber > 0 && isMoving == false && EntryCheck == true)
            {
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                Debug.Log("Player2 Rolled Is " + steps.ToString());
                StartCoroutine(Move());
            }
        }
    }
    private IEnumerator Move()
    {
        // The turn is tested only when the coroutine starts; later turn changes do not stop a walk
        // in progress.
        if (TurnManager.P2)
        {
            // Blocks overlapping walks, which would both advance the shared routePosition.
            if (isMoving)
            {
                yield break;
            }

            isMoving = true;
            while (steps > 0)
            {
                routePosition++;
                // Wraps past the last node back to 0; with 100 nodes, index 99 plus one becomes 0.
                routePosition %= currentRoute.childNodeList.Count;

                // The model turns 180° on 11–20, 31–40, 51–60, 71–80 and 91 onward, and 0°
                // elsewhere, so facing flips every ten nodes.
                if (routePosition >= 11 && routePosition <= 20 || routePosition >= 31 && routePosition <= 40 || routePosition >= 51 && routePosition <= 60 || routePosition >= 71 && routePosition <= 80 || routePosition >= 91)
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                // Each MoveToNextNode call moves one frame's distance; yielding null resumes next
                // frame until the node is reached.
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
                // Waits 0.1 s at each node before counting the step and playing the move sound.
                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();
            }
            // Ladders and snakes are checked in sequence, on the final square only. A jump landing
            // on another listed square would trigger it too, but no target here (33, 37, 55, 58,
            // 2, 26, 49, 54) is listed.
            if (routePosition == 19)
            {
                routePosition = routePosition + 14;

                // The jump is one straight move to the target node, not a walk through the nodes
                // between.
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                Ladder.Play();
                while (MoveToNextNode(nextPos)) //Ladder
                {
                    yield return null;
                }
            }
            if (routePosition == 30)
            {
                routePosition = routePosition + 7;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                Ladder.Play();
                while (MoveToNextNode(nextPos)) //Ladder
                {
                    yield return null;
                }
            }
            if (routePosition == 42)
            {
                routePosition = routePosition + 13;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                Ladder.Play();
                while (MoveToNextNode(nextPos)) //Ladder
                {
                    yield return null;
                }
            }
            if (routePosition == 47)
            {
                routePosition = routePosition + 11;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                Ladder.Play();
                while (MoveToNextNode(nextPos)) //Ladder
                {
                    yield return null;
                }
            }


            // Snakes send the stone back, e.g. 32 goes to 2 and 59 to 49.
            if (routePosition == 32)
            {
                routePosition = routePosition - 30;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) //SnakeBite
                {
                    yield return null;
                }
            }
            if (routePosition == 41)
            {
                routePosition = routePosition - 15;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) //SnakeBite
                {
                    yield return null;
                }
            }
            if (routePosition == 59)
            {
                routePosition = routePosition - 10;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) //SnakeBite
                {
                    yield return null;
                }
            }
            if (routePosition == 57)
            {
                routePosition = routePosition - 3;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) //SnakeBite
                {
                    yield return null;
                }
            }


            // Rolling is re-enabled before the turn check below.
            isMoving = false;
            DiceScriptMap8.CanRoll = true;

            // steps is 0 whenever the walk loop ran to the end, so after each completed move the
            // roll is cleared and the turn passes to player three.
            if (steps == 0)
            {
                Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnTwoToThree();
                Debug.Log("End Turn2");
            }

            // Both flags come from Update's end check. The loss sound plays, entry stays off and
            // EscMenu, invoked by name, opens the panel 6 s later.
            if (GameOver == true && TurnManager.lose == true)                                                       //End1
            {
                lose.Play();
                EntryCheck = false;
                Invoke("EscMenu", 6f);
            }
        }
    }

    public void EscMenu()
    {
        EscMenuSceneMap1UnPass.SetActive(true);
    }

    /// <summary>
    /// Stores the stepped position and returns whether the goal is still unreached. Unity's Vector3
    /// != treats nearly equal positions as equal, so the loop ends. At SpeedMove 5 and a 0.02 s
    /// frame, each call moves 0.1 units.
    /// </summary>
    private bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
