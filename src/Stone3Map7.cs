/*
 * Moves the third player's stone along currentRoute's waypoints on map 7. Update waits for P3's
 * turn, a positive shared roll and an armed EntryCheck, then starts Move with that roll as steps.
 * Move steps node by node, applies a ladder or snake on the last square, re-enables DiceScriptMap7
 * rolling and passes the turn to player four. Static routePosition, EntryCheck and GameOver let
 * other scripts read and reset this stone's state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stone3Map7 : MonoBehaviour
{
    //WayPoint
    public Route currentRoute;
    /// <summary>
    /// Current node index; static, so it keeps its value across scene loads unless reset elsewhere.
    /// </summary>
    public static int routePosition;

    //Stone
    public int steps;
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
        if (routePosition > 54)
        {
            GameOver = true;
            TurnManager.lose = true;
        }
        if (TurnManager.P3)
        {
            YourTurn.text = "VikingTurn";
            // R zeroes only this stone's position before reloading map7; other statics keep their
            // values.
            if (Input.GetKeyDown(KeyCode.R))
            {
                routePosition = 0;
                SceneManager.LoadScene("map7");
            }
            // G adds WarpPos to the roll and re-arms entry, e.g. roll 4 with WarpPos 6 walks 10
            // nodes.
            if (Input.GetKeyDown(KeyCode.G))
            {
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }
            // Waits until the check zone has replaced the throw-time 0; disarming EntryCheck first
            // keeps later frames from starting a second walk.
            if (DiceNumberTextScript.diceNumber > 0 && isMoving == false && EntryCheck == true)
            {
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                Debug.Log("Player3 Rolled Is " + steps.ToString());
                StartCoroutine(Move());
            }
        }
    }
    private IEnumerator Move()
    {
        if (TurnManager.P3)
        {
            // A walk already running ends this new coroutine immediately.
            if (isMoving)
            {
                yield break;
            }

            isMoving = true;
            while (steps > 0)
            {
                routePosition++;
                // Modulo wraps the last node to 0, so the index stays inside childNodeList.
                routePosition %= currentRoute.childNodeList.Count;

                // Faces 180° in alternating bands of ten nodes (11–20, 31–40 and so on) and 0°
                // otherwise.
                if (routePosition >= 11 && routePosition <= 20 || routePosition >= 31 && routePosition <= 40 || routePosition >= 51 && routePosition <= 60 || routePosition >= 71 && routePosition <= 80 || routePosition >= 91)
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
                // A 0.1 s pause at every node; the step counts only after the stone arrives.
                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();
            }
            // Ladders 4→12 and 34→38 are tested before the snakes. Neither target is a snake
            // square, so only one jump happens per move.
            if (routePosition == 4)
            {
                routePosition = routePosition + 8;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                while (MoveToNextNode(nextPos)) //Ladder
                {
                    yield return null;
                }
            }
            if (routePosition == 34)
            {
                routePosition = routePosition + 4;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                while (MoveToNextNode(nextPos)) //Ladder
                {
                    yield return null;
                }
            }


            if (routePosition == 15)
            {
                // Snakes 15→1, 30→25 and 46→39; the stone slides straight to the target node.
                routePosition = routePosition - 14;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                while (MoveToNextNode(nextPos)) //SnakeBite
                {
                    yield return null;
                }
            }
            if (routePosition == 30)
            {
                routePosition = routePosition - 5;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                while (MoveToNextNode(nextPos)) //SnakeBite
                {
                    yield return null;
                }
            }
            if (routePosition == 46)
            {
                routePosition = routePosition - 7;

                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;

                while (MoveToNextNode(nextPos)) //SnakeBite
                {
                    yield return null;
                }
            }


            // Rolling is re-enabled through DiceScriptMap7, not through this map's stone state.
            isMoving = false;
            DiceScriptMap7.CanRoll = true;

            // The walk loop leaves steps at 0, so each finished move clears the roll and hands the
            // turn from three to four.
            if (steps == 0)
            {
                Cube.transform.position = new Vector3(-5.5f, 102f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnThreeToFour();
                Debug.Log("End Turn3");
            }

            // On game over, the loss sound plays, entry stays disarmed and the panel opens after 6
            // s.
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
    /// Moves at most SpeedMove × deltaTime toward goal and returns true until Unity's approximate
    /// Vector3 equality reports arrival.
    /// </summary>
    private bool MoveToNextNode(Vector3 goal)
    {
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
