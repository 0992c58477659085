/*
 * Moves the third player's token along a node route on map 6. While TurnManager.P3 is set, Update
 * turns a positive dice number into a step count and starts Move. Move walks that many nodes,
 * applies one ladder or snake jump, allows DiceScriptMap6 to roll again and calls
 * TurnManager.TurnThreeToFour. The route position, entry flag and game-over flag are static and
 * shared with other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Stone3Map6 : MonoBehaviour
{

    public Route currentRoute;

    /// <summary>
    /// This is an index into currentRoute.childNodeList, and being static it keeps its value across
    /// scene loads unless reset.
    /// </summary>
    public static int routePosition;

    public int steps;

    /// <summary>
    /// A move starts only while this is true, and starting one clears it, so a single dice number
    /// produces a single move.
    /// </summary>
    public static bool EntryCheck;

    bool isMoving = false;

    public float SpeedMove = 5f;

    public GameObject Player;

    public int WarpPos;

    public GameObject EscMenuSceneMap1, EscMenuSceneMap1UnPass;

    public static bool GameOver;

    public GameObject Cube;

    public Text YourTurn;

    public AudioSource MovePos, SnakeEat, Ladder, lose;


    private void Update()
    {
        // Past index 100 this sets game over and a loss on every frame.
        if (routePosition > 100)
        {
            GameOver = true;
            TurnManager.lose = true;
        }
        if (TurnManager.P3 == true)
        {
            YourTurn.text = "VikingTurn";
            if (Input.GetKeyDown(KeyCode.R))
            {
                // Clears the position before reloading map6, because the static field would
                // otherwise carry into the new scene.
                routePosition = 0;
                SceneManager.LoadScene("map6");
            }

            // G adds WarpPos to whatever number is showing and reopens EntryCheck, which lets the
            // check below start a move of the summed count.
            if (Input.GetKeyDown(KeyCode.G))
            {
                DiceNumberTextScript.diceNumber = DiceNumberTextScript.diceNumber + WarpPos;
                EntryCheck = true;
            }

            // The isMoving test keeps a second Move from starting while the token is still
            // travelling.
            if (DiceNumberTextScript.diceNumber > 0 && isMoving == false && EntryCheck)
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

        if (TurnManager.P3 == false)
        {
            yield break;
        }
        else
        {

            if (isMoving)
            {
                yield break;
            }
            isMoving = true;


            // Each step advances the index, walks to that node frame by frame, waits 0.1 seconds,
            // then decrements steps and plays the step sound.
            while (steps > 0)
            {
                routePosition++;

                // The modulo keeps the index inside the node list, so stepping past the last node
                // wraps to node 0.
                routePosition %= currentRoute.childNodeList.Count;

                // Node bands 11–20, 31–40, 51–60, 71–80 and 91 upward turn the player model 180
                // degrees about Y, and every other node restores 0.
                if (routePosition >= 11 && routePosition <= 20 || routePosition >= 31 && routePosition <= 40 || routePosition >= 51 && routePosition <= 60 || routePosition >= 71 && routePosition <= 80 || routePosition >= 91)
                {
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
                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();
            }

            // Ladders lift the token: 6 to 24, 21 to 30 and 67 to 85. Each check runs once after
            // the walk, and none of those landing squares matches a later check.
            if (routePosition == 6)
            {
                routePosition = routePosition + 18;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }

            }
            if (routePosition == 21)
            {
                routePosition = routePosition + 9;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 67)
            {
                routePosition = routePosition + 18;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            // Snakes drop the token: 37 to 26, 57 to 37, 51 to 31 and 99 to 80. Because the 37
            // check runs before the 57 check, landing on 57 stops at 37 instead of sliding on to
            // 26.
            if (routePosition == 37)
            {
                routePosition = routePosition - 11;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 57)
            {
                routePosition = routePosition - 20;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 51)
            {
                routePosition = routePosition - 20;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 99)
            {
                routePosition = routePosition - 19;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            isMoving = false;
            DiceScriptMap6.CanRoll = true;

            // Steps is zero after the walk loop counts down, so a finished move parks the Cube at
            // a fixed position, clears the dice number and passes the turn.
            if (steps == 0)
            {
                Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnThreeToFour();
                Debug.Log("End Turn3");
            }

            // A loss plays the sound, blocks further moves and opens the unpassed menu six seconds
            // later.
            if (GameOver == true && TurnManager.lose == true)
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
    /// Steps the token toward goal by SpeedMove * Time.deltaTime and reports whether it still has
    /// distance left. MoveTowards stops exactly on goal, so the comparison eventually turns false.
    /// </summary>
    bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }

}
