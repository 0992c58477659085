/*
 * Moves player four's piece on the map5 board. When DiceScriptMap5 rolls, it arms EntryCheck and
 * zeroes diceNumber, and DiceCheckZoneScriptMap5 writes the face once the dice is still. Update
 * then copies the positive number into steps and starts the Move coroutine. Move walks one route
 * node per step, applies the fixed snake or ladder jump for its square, reopens
 * DiceScriptMap5.CanRoll and hands the turn to player one through TurnManager.TurnFourToOne. Once
 * routePosition passes 89, GameOver and TurnManager.lose lead to the lose sound and a menu six
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Stone4Map5 : MonoBehaviour
{
    public Route currentRoute;
    /// <summary>
    /// Static node index. It survives scene loads, so the R restart clears it itself.
    /// </summary>
    public static int routePosition;
    public int steps;
    /// <summary>
    /// Set by DiceScriptMap5 when a roll starts, and held false by it while any stone's GameOver is
    /// true. Update clears it on starting a move.
    /// </summary>
    public static bool EntryCheck;

    /// <summary>
    /// True for the duration of Move, including the jump, so no second move overlaps.
    /// </summary>
    private bool isMoving;
    public GameObject Player;
    public int WarpPos ;
    /// <summary>
    /// Units per second for MoveTowards. At 5 and 0.02 s frames, the piece moves 0.1 units per
    /// frame.
    /// </summary>
    public float SpeedMove = 5f;
    public GameObject EscMenuSceneMap1;
    public GameObject EscMenuSceneMap1UnPass;

    /// <summary>
    /// DiceScriptMap5 stops rolling while this is true.
    /// </summary>
    public static bool GameOver;
    public GameObject Cube;
    public Text YourTurn;

    public AudioSource MovePos;
    public AudioSource SnakeEat;
    public AudioSource Ladder;
    public AudioSource lose;

    void Update()
    {
        if (routePosition > 89)
        {
            // Evaluated every frame on every turn. For example, position 90 sets both flags.
            GameOver = true;
            TurnManager.lose = true;
        }

        if (TurnManager.P4)
        {
            YourTurn.text = "TissueTurn";
            if (Input.GetKeyDown(KeyCode.R))
            {
                // Static fields persist through LoadScene, so the position is reset by hand.
                routePosition = 0;
                SceneManager.LoadScene("map5");
            }

            // cheat roll special dice number
            if (Input.GetKeyDown(KeyCode.G))
            {
                // The move becomes the current number plus WarpPos. With diceNumber 4 and WarpPos
                // 6, a 10-step move starts below in the same frame.
                DiceNumberTextScript.diceNumber = DiceNumberTextScript.diceNumber + WarpPos;
                EntryCheck = true;
            }

            // debug dice Number in console
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck)
            {
                // Disarming EntryCheck right away keeps one roll from starting two moves.
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                Debug.Log("Player4 Rolled Is " + steps);
                StartCoroutine(Move());


            }
        }
    }


    /// <summary>
    /// Coroutine for the full turn: stepping, jumps, hand-off and the lose check, in that order. It
    /// runs synchronously up to its first yield, so the opening checks see the state Update just
    /// tested.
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
            // One node per pass; steps counts down to 0.
            while (steps > 0)
            {
                routePosition++;
                // Restarts at 0 at the node count, keeping the index in range. The bands 11-20,
                // 31-40, 51-60, 71-80 and 91 up turn the player 180 degrees, so square 55 faces
                // back and square 61 faces forward.
                routePosition %= currentRoute.childNodeList.Count;

                if ((routePosition >= 11 && routePosition <= 20)
                    || (routePosition >= 31 && routePosition <= 40)
                    || (routePosition >= 51 && routePosition <= 60)
                    || (routePosition >= 71 && routePosition <= 80)
                    || (routePosition >= 91))
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                // Frame-by-frame glide to the node, then a 0.1 s pause before the step counts.
                while (MoveToNextNode(nextPos)) { yield return null; }

                yield return new WaitForSeconds(0.1f);
                steps--;

                MovePos.Play();

            }
            // start ladder if
            if (routePosition == 9)
            {
                // Each jump is a single-pass if, checked in this order. Ladders run 9 to 15, 17 to
                // 52, 39 to 40, 60 to 61, 67 to 74 and 79 to 84. None of the targets is a later
                // trigger.
                routePosition = routePosition + 6;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                // The piece glides straight to the target node without visiting the squares in
                // between.
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 17)
            {
                routePosition = routePosition + 35;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 39)
            {
                routePosition = routePosition + 1;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 60)
            {
                routePosition = routePosition + 1;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 67)
            {
                routePosition = routePosition + 7;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 79)
            {
                routePosition = routePosition + 5;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            // end ladder if

            // start Snake if
            if (routePosition == 19)
            {
                // Snakes run 19 to 8, 30 to 24, 55 to 41, 57 to 5, 83 to 77 and 88 to 83.
                routePosition = routePosition - 11;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }

            if (routePosition == 30)
            {
                routePosition = routePosition - 6;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 55)
            {
                routePosition = routePosition - 14;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 57)
            {
                routePosition = routePosition - 52;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 83)
            {
                routePosition = routePosition - 6;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            if (routePosition == 88)
            {
                // Landing on 88 ends on 83. The 83 check has already run, so the piece stays there
                // rather than dropping to 77.
                routePosition = routePosition - 5;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos)) { yield return null; }
            }
            // end Snake if
            isMoving = false;
            // DiceScriptMap5 rolls automatically on P2 to P4 turns while CanRoll is true, so this
            // reopens rolling for the next turn.
            DiceScriptMap5.CanRoll = true;

            // Puts the cube back at its start point, clears the number and passes the turn.
            if (steps == 0)
            {
                Cube.transform.position = new Vector3(-5.5f, 102, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnFourToOne();
                Debug.Log("End Turn4");
            }

            // Checked after the hand-off. Disarming EntryCheck stops new moves, and EscMenu
            // follows six seconds later through Invoke.
            if (GameOver && TurnManager.lose)
            {
                lose.Play();
                EntryCheck = false;
                Invoke("EscMenu", 6f);
            }


        }
    }
    public void EscMenu()
    {
        // Reached through the Invoke in Move; it activates the menu object.
        EscMenuSceneMap1UnPass.SetActive(true);
    }
    bool MoveToNextNode(Vector3 goal)
    {
        // Assigns the stepped position and returns true until it equals goal. MoveTowards returns
        // goal exactly once the gap fits in one step, so the waiting loops end.
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
