/*
 * Moves the second player's stone along a Route of nodes on the Map3 board. While TurnManager.P2
 * holds, Update waits for a positive dice number with EntryCheck armed, copies it into steps and
 * starts Move. Move walks one node per step, applies at most one ladder or snake jump, then passes
 * the turn with TurnManager.TurnTwoToThree. routePosition, EntryCheck and GameOver are static, so
 * other scripts read and reset them directly, and they outlive scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone2Map3 : MonoBehaviour
{
    public float SpeedMove = 5.0f;
    public Route currentRoute;
    /// <summary>
    /// Index into currentRoute.childNodeList. It is static, so one value is shared by every
    /// instance of this class.
    /// </summary>
    public static int routePosition;
    public int steps;
    /// <summary>
    /// Set by the dice roll or the G key, and cleared as soon as a move starts, so each number
    /// starts only one move.
    /// </summary>
    public static bool EntryCheck;
    bool isMoving;
    public GameObject Player;
    public int WarpPos;
    //---------------------------------
    public GameObject EscMenuSceneMap1;
    public GameObject EscMenuSceneMap1UnPass;
    public static bool GameOver;
    //---------------------------------
    public GameObject Cube;
    public Text YourTurn;
    public AudioSource MovePos;
    public AudioSource SnakeEat;
    public AudioSource Ladder;
    public AudioSource lose;

    private void Update()
    {
        // Checked every frame whoever's turn it is, so both flags stay set until routePosition is
        // reset.
        if(routePosition > 70)
        {
            GameOver = true;
            TurnManager.lose = true;
        }
        //---------------------------------------
        if (TurnManager.P2)
        {
            YourTurn.text = "CandyTurn";
            // The position is zeroed before reloading because the static value would otherwise
            // survive the reload.
            if (Input.GetKeyDown(KeyCode.R))
            {
                routePosition = 0;
                SceneManager.LoadScene("Map3");
            }
            if (Input.GetKeyDown(KeyCode.G))
            {
                // Adds WarpPos to the current number and rearms EntryCheck, so the stone moves
                // again even after this roll's move.
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }
            // isMoving blocks a second coroutine while one runs. Clearing EntryCheck stops the
            // next frame from starting another move with the same number.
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
            {
                yield break;
            }
            isMoving = true;

            while (steps > 0)
            {
                routePosition++;
                // Wraps to node 0 past the last node, e.g. with 100 nodes, 99 plus one becomes 0.
                routePosition %= currentRoute.childNodeList.Count;
                //-------------------------------------------------
                if((routePosition >= 11 && routePosition <= 20) ||
                    (routePosition >= 31 && routePosition <= 40) ||
                    (routePosition >= 51 && routePosition <= 60) ||
                    (routePosition >= 71 && routePosition <= 80) ||
                    (routePosition >= 91))
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
                //-------------------------------------------------

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }

                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();
            }
            //-------------------------------------------------------
            if (routePosition == 2)
            {
                routePosition += 24;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            //-----------------------------------------------------
            if (routePosition == 8)
            {
                routePosition += 11;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            //----------------------------------
            if (routePosition == 47)
            {
                routePosition += 16;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            //----------------------------

            if (routePosition == 52)
            {
                routePosition -= 35;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            //------------------------------------
            if (routePosition == 46)
            {
                routePosition -= 17;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            //-----------------------------------------
            if (routePosition == 38)
            {
                routePosition -= 5;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            //------------------------------------------
            if (routePosition == 68)
            {
                routePosition -= 30;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            //------------------------------
            isMoving = false;
            DiceScriptMap3.CanRoll = true;
            if (steps == 0)
            {
                // Moves Cube to a fixed spot and zeroes the number, so no stone finds a positive
                // number until a new reading arrives.
                Cube.transform.position = new Vector3(-5.5f, 102.0f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnTwoToThree();
                Debug.Log("End Turn2");
            }
            
            //--------------------------------------
            if(GameOver && TurnManager.lose)
            {
                lose.Play();
                EntryCheck = false;
                Invoke("EscMenu", 6.0f);
            }
            //-------------------------------------------
        }
    }


    //----------------------------------------
    public void EscMenu()
    {
        EscMenuSceneMap1UnPass.SetActive(true);
    }
    //----------------------------------------

    bool MoveToNextNode(Vector3 goal)
    {
        // Advances SpeedMove units per second toward goal and returns true until the stone
        // arrives. MoveTowards does not overshoot, so the loop ends on the node's position.
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
