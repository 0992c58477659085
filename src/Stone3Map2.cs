/*
 * Runs the third player's token along currentRoute while TurnManager.P3 is set. A positive
 * DiceNumberTextScript.diceNumber with EntryCheck armed starts Move. Move walks the rolled number
 * of nodes, resolves ladders and snakes, then resets the shared dice value and calls
 * TurnManager.TurnThreeToFour. routePosition and GameOver are statics shared across instances and
 * scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone3Map2 : MonoBehaviour
{
    public Route currentRoute;
    /// <summary>
    /// One value for the whole class; it persists across LoadScene, so the R key zeroes it by hand.
    /// </summary>
    public static int routePosition;
    public int steps;
    public static bool EntryCheck = false;

    public float SpeedMove = 5.0f;

    /// <summary>
    /// Guards Move so that a second coroutine quits at once while one walk is still running.
    /// </summary>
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
        // A position above 81 raises both GameOver and the shared TurnManager.lose, which the menu
        // manager turns into the loss screen.
        if (routePosition > 81)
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
                SceneManager.LoadScene("Map2");
            }
            if (Input.GetKeyDown(KeyCode.G))
            {
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }

            // EntryCheck is cleared right after the coroutine starts; otherwise the same nonzero
            // dice value would relaunch Move on the next frame.
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck == true)
            {
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                UnityEngine.Debug.Log("Player3 Rolled Is " + steps);
                StartCoroutine(Move());
            }
        }
    }

    private IEnumerator Move()
    {
        if (TurnManager.P3)
        {
            if (isMoving)
            {
                yield break;
            }
            isMoving = true;

            while (steps > 0)
            {
                routePosition++;
                // The modulo keeps the index a valid node; reaching Count wraps it to 0.
                routePosition %= currentRoute.childNodeList.Count;

                // Rotate 180
                if (routePosition >= 11 && routePosition <= 20 ||
                    routePosition >= 31 && routePosition <= 40 ||
                    routePosition >= 51 && routePosition <= 60 ||
                    routePosition >= 71 && routePosition <= 80 ||
                    routePosition >= 91)
                {
                    // Rows of ten alternate direction: positions 31–40 face 180°, positions 41–50
                    // face 0°.
                    Player.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                }

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }

                // A short pause on each square before the step counter drops and the step sound
                // plays.
                yield return new WaitForSeconds(0.1f);
                steps--;

                MovePos.Play();
            }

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

            // This check runs after the 10 ladder, so a token lifted from 10 to 18 is never tested
            // here. From 45 it goes to 72, and the snake check at 72 below then moves it to 50.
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

            // Both flags are reset only after all jumps finish, so the next roll never starts
            // while this token is still moving.
            isMoving = false;
            DiceScriptMap2.CanRoll = true;

            // steps is zero once the walk loop completes, so the dice value is cleared and the
            // turn is handed on.
            if (steps == 0)
            {
                Cube.transform.position = new Vector3(-5.5f, 102, 3.5f); //cube change position
                DiceNumberTextScript.diceNumber = 0;

                TurnManager.TurnThreeToFour();
                UnityEngine.Debug.Log("End Turn3");
            }

            if (GameOver == true && TurnManager.lose == true)
            {
                EntryCheck = false;
                lose.Play();
                // The menu opens by method name six seconds later, leaving time for the lose
                // sound.
                Invoke("EscMenu", 6);
            }
        }
    }
    public void EscMenu()
    {
        EscMenuSceneMap1UnPass.SetActive(true);
    }

    /// <summary>
    /// Returns true while transform still differs from goal; each call moves it by SpeedMove ×
    /// deltaTime at most, and it never goes past goal.
    /// </summary>
    private bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
