/*
 * Walks the second player's token along currentRoute during that player's turn. Update waits for
 * TurnManager.P2, a positive shared dice value and an armed EntryCheck, then starts Move. Move
 * steps node by node, applies the ladder and snake jumps, sets DiceScriptMap2.CanRoll again,
 * clears the dice value and calls TurnManager.TurnTwoToThree. The position and GameOver are static
 * and outlive scene loads, so any code that reloads the board must reset them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone2Map2 : MonoBehaviour
{
    public Route currentRoute;
    /// <summary>
    /// Static, so every Stone2Map2 instance shares one position and the value survives scene loads;
    /// this is why the R handler zeroes it before reloading.
    /// </summary>
    public static int routePosition;
    public int steps;
    /// <summary>
    /// Armed when a roll or warp is ready and cleared as soon as Move starts, so one dice value
    /// launches only one walk.
    /// </summary>
    public static bool EntryCheck = false;
    public float SpeedMove = 5.0f;

    private bool isMoving;

    public GameObject Player;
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

    private void Update()
    {
        // Any position past 81 counts as a loss and raises the shared TurnManager.lose flag on
        // every frame that it holds.
        if (routePosition > 81)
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
                SceneManager.LoadScene("Map2");
            }
            if (Input.GetKeyDown(KeyCode.G))
            {           
                // Adds WarpPos to the shared dice value and arms a move at once, without a dice
                // throw.
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }

            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck == true)
            {
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                UnityEngine.Debug.Log("Player2 Rolled Is " + steps);
                StartCoroutine(Move());
            }
        }
    }

    private IEnumerator Move()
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
                // Wrapping by the node count keeps the index inside childNodeList; a step past the
                // last node lands on node 0.
                routePosition %= currentRoute.childNodeList.Count;

                // Rotate 180
                if (routePosition >= 11 && routePosition <= 20 ||
                    routePosition >= 31 && routePosition <= 40 ||
                    routePosition >= 51 && routePosition <= 60 ||
                    routePosition >= 71 && routePosition <= 80 ||
                    routePosition >= 91)
                {
                    // Alternating blocks of ten positions turn Player by 180°: for example,
                    // position 15 turns it around and position 21 turns it back to 0°.
                    Player.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                }

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                // Yielding null resumes on the next frame, so the token glides until
                // MoveToNextNode reports that it has arrived.
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }

                yield return new WaitForSeconds(0.1f);
                steps--;

                MovePos.Play();
            }

            // The jumps are tested in this order once the walk ends, so they can chain: landing on
            // 45 climbs to 72, and the later 72 check then drops the token to 50. Landing on 49
            // falls to 45 after the 45 check has already run, so the token stays on 45.
            if (routePosition == 10) //ladder
            {
                routePosition = routePosition + 8;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 45) //ladder
            {
                routePosition = routePosition + 27;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 67) //ladder
            {
                routePosition = routePosition + 8;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 58) //snake
            {
                routePosition = routePosition - 53;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 72) //snake
            {
                routePosition = routePosition - 22;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            if (routePosition == 49) //snake
            {
                routePosition = routePosition - 4;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }

            // Cleared only after every jump has finished, so no new move can start while the token
            // is still sliding.
            isMoving = false;
            DiceScriptMap2.CanRoll = true;

            if (steps == 0)
            {
                Cube.transform.position = new Vector3(-5.5f, 102, 3.5f); //cube change position
                // Zeroing the shared dice value keeps Update from starting Move again on the same
                // roll.
                DiceNumberTextScript.diceNumber = 0;

                TurnManager.TurnTwoToThree();
                UnityEngine.Debug.Log("End Turn2");
            }

            if (GameOver == true && TurnManager.lose == true)
            {
                EntryCheck = false;
                lose.Play();
                // Invoke finds EscMenu by its name after six seconds, so renaming the method still
                // compiles but opens nothing.
                Invoke("EscMenu", 6);
            }
        }
    }
    public void EscMenu()
    {
        EscMenuSceneMap1UnPass.SetActive(true);
    }

    /// <summary>
    /// Moves transform at most SpeedMove × deltaTime toward goal and returns true until it arrives.
    /// At 5 units/s and 60 fps, that is about 0.083 units per frame. MoveTowards never overshoots,
    /// so the loop always ends.
    /// </summary>
    private bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
