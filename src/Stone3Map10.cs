/*
 * Moves player three's token along a Route in the map10 scene. While player three has the turn,
 * Update waits for a positive shared dice number with EntryCheck armed, copies it into steps and
 * starts Move. Move steps node by node and then applies at most the listed ladder or snake jumps
 * at the landing node. Afterwards it re-enables rolling, clears the dice number and passes the
 * turn to player four. routePosition, EntryCheck and GameOver are static and are set from other
 * scripts too.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class Stone3Map10 : MonoBehaviour
{
    public Route currentRoute;
    /// <summary>
    /// Static: a single value shared by all instances that persists across scene loads. Reset code
    /// has to zero it.
    /// </summary>
    public static int routePosition;
    public int steps;
    /// <summary>
    /// Armed when a throw begins and cleared here when the roll is taken, so each dice result
    /// starts at most one move.
    /// </summary>
    public static bool EntryCheck;

    private bool isMoving;

    public GameObject Player;
    public float SpeedMove = 5f;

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
        // Evaluated every frame regardless of whose turn it is, including mid-walk. A position
        // above 85 ends the game as a loss.
        if (routePosition > 85)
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
                SceneManager.LoadScene("map10");
            }
            // warp to end
            if (Input.GetKeyDown(KeyCode.G))
            {
                // The warp value is added on top of the current number, and EntryCheck is re-armed
                // so the combined value is walked even after the roll was taken.
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }
            // diceNumber is 0 until the check zone reads a resting face, so no move begins while
            // the dice is in motion.
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck == true)
            {
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                Debug.Log("Player3 Rolled Is " + steps);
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
                // The modulo wraps from the last node back to 0. With a 100-node route, 99 plus
                // one becomes 0.
                routePosition++;
                routePosition %= currentRoute.childNodeList.Count;
                // Positions 11–20, 31–40, 51–60, 71–80 and 91 upward rotate the model 180 degrees.
                // Every other position faces 0.
                if ((routePosition >= 11 && routePosition <= 20) || (routePosition >= 31 && routePosition <= 40)
                    || (routePosition >= 51 && routePosition <= 60) || (routePosition >= 71 && routePosition <= 80) || routePosition >= 91)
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
            // Ladder Snake move
            if (routePosition == 1)
            {
                // The jump tests run in sequence on the final node and may chain: stopping on 40
                // climbs to 69, and the later 69 test then sends the token down to 36. The ladders
                // are 1 to 19, 7 to 12, 31 to 75, 40 to 69, 44 to 47 and 53 to 61.
                routePosition += 18;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 7)
            {
                routePosition += 5;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 31)
            {
                routePosition += 44;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 40)
            {
                routePosition += 29;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 44)
            {
                routePosition += 3;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 53)
            {
                routePosition += 8;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 23)
            {
                // The snakes are 23 to 3, 28 to 22, 66 to 49, 69 to 36, 77 to 58 and 85 to 9. Each
                // jump walks directly to the lower node.
                routePosition -= 20;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 28)
            {
                routePosition -= 6;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 66)
            {
                routePosition -= 17;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 69)
            {
                routePosition -= 33;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 77)
            {
                routePosition -= 19;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }
            if (routePosition == 85)
            {
                routePosition -= 76;
                Vector3 nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null;
                }
            }


            isMoving = false;
            // Rolling is allowed again before the turn moves on, so the next player can throw
            // immediately.
            DiceScriptMap10.CanRoll = true;
            if (steps == 0)
            {
                Cube.transform.position = new Vector3(-5.5f, 102, 3.5f);
                // Zeroing the result stops the next token's Update from reusing this roll.
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnThreeToFour();
                Debug.Log("End Turn3");
            }

            // On a loss, EntryCheck is disarmed so no further move starts. EscMenu runs six
            // seconds later through Invoke, which looks the method up by name.
            if (GameOver && TurnManager.lose == true)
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

    private bool MoveToNextNode(Vector3 goal)
    {
        // Moves at most SpeedMove * deltaTime toward goal, roughly 0.083 units per frame at a
        // speed of 5 and 60 fps. It returns true while not yet there. MoveTowards snaps exactly
        // onto goal once within reach, ending the caller's loop.
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
