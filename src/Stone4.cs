/*
 * Moves player 4's token and flags the loss, closing the turn cycle back to player 1. Update marks
 * GameOver and TurnManager.lose once routePosition passes 100. On P4's turn it starts Move when
 * the dice value is above zero, no walk is running and EntryCheck is open. Move steps node by
 * node, applies the ladders and snakes, sets DiceScript.CanRoll and calls TurnFourToOne. After a
 * loss it opens the unpassed menu six seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

// Game Manager Player 4
public class Stone4 : MonoBehaviour
{
    public Route currentRoute;
    /// <summary>
    /// Static position, shared by every instance of this class and kept across scene loads; in this
    /// class only R resets it.
    /// </summary>
    public static int routePosition;
    public int steps;
    public static bool EntryCheck;
    private bool isMoving;
    public GameObject Player;
    public int WarpPos;
    public GameObject EscMenuSceneMap1;
    public GameObject EscMenuSceneMap1UnPass;
    public static bool GameOver;
    public GameObject Cube;
    public Text YourTurn;
    public float SpeedMove = 5f;
    public AudioSource MovePos, SnakeEat, Ladder, lose;


    void Update()
    {

        // A position above 100 sets lose, and Move's lose check reads this flag after the walk.
        if (routePosition > 100)
        {
            GameOver = true;
            TurnManager.lose = true;
        }

        if (TurnManager.P4)
        {
            YourTurn.text = ("TissueTurn"); // แสดงเลนอยู่เทิร์นตัวไหน

            // R zeroes the position and loads MapOneScene straight away, skipping the static
            // resets SceneMap10Manager does.
            if (Input.GetKeyDown(KeyCode.R))
            {
                routePosition = 0;
                SceneManager.LoadScene("MapOneScene");
            }
            // G adds WarpPos squares to the current dice value and opens EntryCheck, so the check
            // below starts the walk in this same frame.
            if (Input.GetKeyDown(KeyCode.G))
            {
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }

            // Copies the value into steps and closes EntryCheck in the same frame, so one dice
            // value starts exactly one walk.
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck)
            {
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                Debug.Log("Player4 Rolled Is " + steps.ToString());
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

            Vector3 nextPos;
            while (steps > 0)
            {
                routePosition++;
                // Wrapping by childNodeList.Count keeps the index inside the route; with 100
                // nodes, stepping from 99 lands on 0.
                routePosition %= currentRoute.childNodeList.Count; // เป็น 100 % Count (else Error)

                // Backward-facing squares are 11–20, 31–40, 51–60, 71–80 and 91 up; all others
                // face forward.
                if ((routePosition >= 11 && routePosition <= 20) ||
                    (routePosition >= 31 && routePosition <= 40) ||
                    (routePosition >= 51 && routePosition <= 60) ||
                    (routePosition >= 71 && routePosition <= 80) ||
                    (routePosition >= 91))
                {
                    Player.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
                }

                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }

                nextPos = currentRoute.childNodeList[routePosition].position;
                // Yields a frame per call until the node is reached, then pauses 0.1 s before
                // counting the step.
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();
            }
            //Ladder
            if (routePosition == 3) // ถ้าบันไดขึ้น
            {
                // Same ladders as player 3: 3→44, 9→70, 28→63 and 66→97. For example, finishing a
                // walk on 28 climbs directly to 63.
                routePosition += 41;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 9)
            {
                routePosition += 61;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 28)
            {
                routePosition += 35;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 66)
            {
                routePosition += 31;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            //==================================================================================================
            //Snake
            if (routePosition == 37)
            {
                // Snakes: 37→1, 52→11, 56→14, 83→44 and 92→54. No ladder lands on a snake square,
                // so a turn makes at most one jump; stopping on 92 falls to 54.
                routePosition -= 36;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 52)
            {
                routePosition -= 41;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 56)
            {
                routePosition -= 42;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 83)
            {
                routePosition -= 39;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 92)
            {
                routePosition -= 38;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }

            }
            // Ends the walk and sets DiceScript.CanRoll to true.
            isMoving = false;
            DiceScript.CanRoll = true;

            //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>เปลี่ยน TurnManager<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
            if (steps == 0)
            {
                // steps is zero after the walk, so the turn ends. Cube moves to a fixed spot, and
                // the dice value is cleared so no stone reuses it. TurnFourToOne then gives the
                // turn back to P1.
                Cube.transform.position = new Vector3(-5.5f, 102.0f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnFourToOne();
                Debug.Log("End Turn4");
            }

            //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>Check Player Pass or Lose<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
            if (GameOver && TurnManager.lose)
            {
                // After a loss, the lose sound plays, EntryCheck is closed so no new walk begins,
                // and EscMenu is called by name in 6 s.
                lose.Play();
                EntryCheck = false;
                Invoke("EscMenu", 6);
            }
        }
    }

    public void EscMenu()
    {
        EscMenuSceneMap1UnPass.SetActive(true);
    }

        // Just Move Per Node
        private bool MoveToNextNode(Vector3 goal)
        {
            // Assigns the MoveTowards result to the transform and returns true while still short
            // of goal; MoveTowards stops exactly on goal, so the loop ends.
            return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
        }
    }
