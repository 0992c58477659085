/*
 * Moves the fourth player's token along currentRoute when TurnManager.P4 is set. Update starts
 * Move once the shared dice value is positive and EntryCheck is armed. Move walks the rolled
 * number of nodes, applies fixed ladder and snake jumps, clears the dice value and calls
 * TurnManager.TurnFourToOne so play returns to the first player. Static position and loss state
 * carry over between scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone4Map2 : MonoBehaviour
{
    public Route currentRoute;
    /// <summary>
    /// Static field: shared by all Stone4Map2 objects and not reset by a scene load, which is why R
    /// sets it to 0 first.
    /// </summary>
    public static int routePosition;
    public int steps;
    /// <summary>
    /// Cleared the moment a move begins, so each dice value produces exactly one Move.
    /// </summary>
    public static bool EntryCheck = false;

    public float SpeedMove = 5.0f;

    private bool isMoving;

    public GameObject Player;
    /// <summary>
    /// Extra distance that the G key adds to the current dice value.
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

    private void Update()
    {
        // Checked every frame: once the token is beyond 81, the loss state is set for this class
        // and in TurnManager.
        if (routePosition > 81)
        {
            GameOver = true;
            TurnManager.lose = true;
        }

        if (TurnManager.P4)
        {
            YourTurn.text = "TissueTurn";

            if (Input.GetKeyDown(KeyCode.R))
            {
                // The static position must be zeroed here because LoadScene does not reset it.
                routePosition = 0;
                SceneManager.LoadScene("Map2");
            }
            if (Input.GetKeyDown(KeyCode.G))
            {
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }

            // Starts a walk only for a positive value, with no walk running and the entry flag
            // armed.
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck == true)
            {
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                UnityEngine.Debug.Log("Player4 Rolled Is " + steps);
                StartCoroutine(Move());
            }
        }
    }

    private IEnumerator Move()
    {
        if (TurnManager.P4)
        {
            if (isMoving)
            {
                yield break;
            }
            isMoving = true;

            while (steps > 0)
            {
                routePosition++;
                // Keeps routePosition inside childNodeList by wrapping past the last node back to
                // 0.
                routePosition %= currentRoute.childNodeList.Count;

                // Rotate 180
                if (routePosition >= 11 && routePosition <= 20 ||
                    routePosition >= 31 && routePosition <= 40 ||
                    routePosition >= 51 && routePosition <= 60 ||
                    routePosition >= 71 && routePosition <= 80 ||
                    routePosition >= 91)
                {
                    // Positions 11–20, 31–40, 51–60, 71–80 and 91 and up face Player 180°; every
                    // other position faces it 0°.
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

                // Waits 0.1 s on each node before counting the step and playing MovePos.
                yield return new WaitForSeconds(0.1f);
                steps--;

                MovePos.Play();
            }

            // Ladders and snakes apply once, in this fixed order: 10 goes to 18, 45 to 72, 67 to
            // 75, 58 to 5, 72 to 50 and 49 to 45. Because 72 is tested after 45, a token landing
            // on 45 ends on 50.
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

            // Released only after every jump, so the next player's automatic roll does not start
            // while this token is still moving.
            isMoving = false;
            DiceScriptMap2.CanRoll = true;

            if (steps == 0)
            {
                // Moves Cube to a fixed world position and zeroes the shared dice value before
                // play passes to player one.
                Cube.transform.position = new Vector3(-5.5f, 102, 3.5f); //cube change position
                DiceNumberTextScript.diceNumber = 0;

                TurnManager.TurnFourToOne();
                UnityEngine.Debug.Log("End Turn4");
            }

            if (GameOver == true && TurnManager.lose == true)
            {
                EntryCheck = false;
                lose.Play();
                // EscMenu is called by its name through Invoke after six seconds.
                Invoke("EscMenu", 6);
            }
        }
    }
    public void EscMenu()
    {
        EscMenuSceneMap1UnPass.SetActive(true);
    }

    /// <summary>
    /// Steps transform toward goal at SpeedMove units per second and returns false only once it
    /// sits exactly on goal.
    /// </summary>
    private bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
