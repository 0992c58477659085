/*
 * Moves the second player's piece with the same walk, ladder and snake rules as Stone1, but from
 * its own static position and entry flag. Passing 100 raises GameOver and TurnManager.lose instead
 * of a win, and a finished move hands the turn to player three. No key press is needed to move,
 * since DiceScript throws automatically on this turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Stone2 : MonoBehaviour
{
    public Route currentRoute;
    public static int routePosition;
    public int steps;
    public float SpeedMove = 5f;
    /// <summary>
    /// False until DiceScript opens it on a throw; SetToDefault sets it true again.
    /// </summary>
    public static bool EntryCheck = false;
    bool isMoving;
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

    void Update()
    {
        // When this piece passes 100 the shared lose flag is raised, which SceneMap1Manager shows
        // as the losing end panel.
        if (routePosition > 100)
        {
            GameOver = true;
            TurnManager.lose = true;
        }

        if (TurnManager.P2)
        {
            YourTurn.text = "CandyTurn";
            // R zeros only this piece's position, then reloads the first map scene.
            if (Input.GetKeyDown(KeyCode.R))
            {
                routePosition = 0;
                SceneManager.LoadScene("MapOneScene");
            }
            // G adds WarpPos to the pending roll, as Backslash does for Stone1.
            if (Input.GetKeyDown(KeyCode.G))
            {
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }

            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck)
            {
                // The roll is copied into steps and entry closed at once, so later frames cannot
                // restart the move for the same roll.
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                Debug.Log("Player2 Rolled Is " + steps);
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
            // isMoving stays true across all yielded frames and clears only after any jump, so
            // Update waits out the whole move.
            isMoving = true;

            // Same per-node walk as Stone1: wrap by node count, face back in blocks 11–20, 31–40,
            // 51–60, 71–80 and 91 up, glide, pause 0.1 s, play the step sound.
            while (steps > 0)
            {
                routePosition++;

                routePosition %= currentRoute.childNodeList.Count;

                if ((routePosition >= 11 && routePosition <= 20) || (routePosition >= 31 && routePosition <= 40) || (routePosition >= 51 && routePosition <= 60) || (routePosition >= 71 && routePosition <= 80) || (routePosition >= 91))
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
                else
                {
                    Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();
            }
            // Same jump table as Stone1: ladders 3 to 44, 9 to 70, 28 to 63, 66 to 97; snakes 37
            // to 1, 52 to 11, 56 to 14, 83 to 44, 92 to 54.
            if (routePosition == 3)
            {
                routePosition += 41;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 9)
            {
                routePosition += 61;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 28)
            {
                routePosition += 35;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 66)
            {
                routePosition += 31;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 37)
            {
                routePosition -= 36;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 52)
            {
                routePosition -= 41;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 56)
            {
                routePosition -= 42;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 83)
            {
                routePosition -= 39;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 92)
            {
                routePosition -= 38;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            isMoving = false;
            // CanRoll reopens before the turn passes, so DiceScript can throw again on the next
            // turn.
            DiceScript.CanRoll = true;
            // Reached with steps at 0 once the loop finishes, so every move ends by moving the
            // Cube, clearing the number and passing the turn.
            if (steps == 0)
            {
                Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnTwoToThree();
                Debug.Log("End Turn2");
            }

            // On a loss, plays the lose sound, stops further moves and shows
            // EscMenuSceneMap1UnPass after 6 seconds through a by-name Invoke.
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
        EscMenuSceneMap1UnPass.SetActive(true);


    }
    /// <summary>
    /// Same stepping as Stone1: moves at most SpeedMove times the frame time toward the goal and
    /// returns true until it lands within Vector3's approximate equality.
    /// </summary>
    bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
