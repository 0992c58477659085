/*
 * Moves player 1's token for map 10 and decides the win. Update shows the skin picked in
 * playerSelection and flags a win once routePosition passes 85. On P1's turn it starts the Move
 * coroutine when DiceNumberTextScript.diceNumber holds a fresh value and EntryCheck allows it.
 * Move walks the token node by node along currentRoute, applies this map's ladders and snakes,
 * re-enables the die and hands the turn to player 2. After a win it opens the end menu six seconds
 * later. EntryCheck is shared with DiceScriptMap10, which sets it on each roll and clears it on
 * game over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI; // For Text

// Game Manager Player 1
public class Stone1Map10 : MonoBehaviour
{
    public Route currentRoute;
    /// <summary>
    /// Static, so one value is shared by every instance and kept across scene loads until
    /// SceneMap10Manager.SetToDefault zeroes it; it indexes currentRoute.childNodeList.
    /// </summary>
    public static int routePosition;
    public int steps;
    /// <summary>
    /// Gate for starting a move: set by a dice roll or the Backslash key, and cleared as soon as a
    /// move starts, so the same dice value is not walked twice.
    /// </summary>
    public static bool EntryCheck;
    /// <summary>
    /// True while Move runs; it stops Update and Move from starting a second walk at the same time.
    /// </summary>
    private bool isMoving;
    public GameObject Player;
    /// <summary>
    /// Number of squares added to the dice value when Backslash is pressed.
    /// </summary>
    public int WarpPos;
    public GameObject EscMenuSceneMap1;
    public static bool GameOver;
    public GameObject Cube;
    public Text YourTurn;
    public float SpeedMove = 5f;
    /// <summary>
    /// Skin objects are static and filled in Start; Update toggles them every frame.
    /// </summary>
    public static GameObject Skin0;
    public static GameObject Skin1;
    public static GameObject Skin2;
    public static GameObject Skin3;
    public static GameObject Skin4;
    public static GameObject Skin5;
    public static GameObject Skin6;
    public static GameObject Skin7;
    public static GameObject Skin8;
    public static GameObject Skin9;
    public AudioSource MovePos, SnakeEat,Ladder, victory;


    // Start is called before the first frame update
    void Start()
    {

        // GameObject.Find only returns active objects, so each skin must be active in the scene
        // when Start runs, or its field stays null and Update fails on it.
        Skin0 = GameObject.Find("player"); // ใส่ GameObject Name ไล่ใส่ซะ 10 ตัว
        Skin1 = GameObject.Find("alien");
        Skin2 = GameObject.Find("bikecycle");
        Skin3 = GameObject.Find("BRUN BRUN");
        Skin4 = GameObject.Find("candy");
        Skin5 = GameObject.Find("Hoodie");
        Skin6 = GameObject.Find("picky");
        Skin7 = GameObject.Find("pink");
        Skin8 = GameObject.Find("tissue");
        Skin9 = GameObject.Find("viking");

    }



    // Update is called once per frame
    void Update()
    {

        // Exactly one skin is shown, the one whose number matches IndexCharacter; a value outside
        // 0–9 leaves all skins as they were.
        if (playerSelection.IndexCharacter == 0)
        {
            Skin0.gameObject.SetActive(true);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 1)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(true);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 2)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(true);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 3)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(true);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 4)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(true);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 5)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(true);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 6)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(true);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 7)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(true);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 8)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(true);
            Skin9.gameObject.SetActive(false);
        }
        else if (playerSelection.IndexCharacter == 9)
        {
            Skin0.gameObject.SetActive(false);
            Skin1.gameObject.SetActive(false);
            Skin2.gameObject.SetActive(false);
            Skin3.gameObject.SetActive(false);
            Skin4.gameObject.SetActive(false);
            Skin5.gameObject.SetActive(false);
            Skin6.gameObject.SetActive(false);
            Skin7.gameObject.SetActive(false);
            Skin8.gameObject.SetActive(false);
            Skin9.gameObject.SetActive(true);
        }

        // Checked every frame, including while Move is still walking. For example, walking from 83
        // with a 4 passes 86, which sets GameOver and win. Stopping exactly on 85 does not win,
        // because Move's snake at 85 sends the token back to 9.
        if (routePosition > 85)
        {
            GameOver = true;
            TurnManager.win = true;
        }

        if (TurnManager.P1)
        {
            YourTurn.text = ("YourTurn"); // แสดงเลนอยู่เทิร์นตัวไหน

            // Backslash adds WarpPos to the current dice value and reopens EntryCheck, so the
            // token walks that many squares without a roll; with a value of 0 and WarpPos 10 it
            // walks 10.
            if (Input.GetKeyDown(KeyCode.Backslash))
            {
                DiceNumberTextScript.diceNumber += WarpPos;
                EntryCheck = true;
            }

            // All three conditions are needed: a value above 0 (a roll sets 0 until the die
            // settles), no walk in progress, and an open EntryCheck. EntryCheck is cleared at once
            // so the next frames do not start another walk with the same value.
            if (DiceNumberTextScript.diceNumber > 0 && !isMoving && EntryCheck)
            {
                steps = DiceNumberTextScript.diceNumber;
                EntryCheck = false;
                Debug.Log("Player1 Rolled Is " + steps.ToString());
                StartCoroutine(Move());
            }
        }
    }

    private IEnumerator Move()
    {
        // Move re-checks the turn and isMoving, so a coroutine started in any other state ends at
        // once.
        if (TurnManager.P1)
        {
            if (isMoving)
            {
                yield break;
            }
            isMoving = true;

            Vector3 nextPos;
            while (steps > 0)
            {
                // Advancing and then wrapping modulo the node count keeps the index valid; with
                // 100 nodes, 99 plus one step becomes 0.
                routePosition++;
                routePosition %= currentRoute.childNodeList.Count; // เป็น 100 % Count (else Error)

                // The token faces backward (180° about Y) on squares 11–20, 31–40, 51–60, 71–80
                // and from 91 up, and faces forward elsewhere.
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
                // MoveToNextNode advances one frame's distance per call, and the loop yields until
                // the node is reached, so each square takes several frames.
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
                // After each square the coroutine pauses 0.1 s, counts off one step and plays the
                // move sound.
                yield return new WaitForSeconds(0.1f);
                steps--;
                MovePos.Play();

            }

            //Ladder
            if (routePosition == 1) // ถ้าบันไดขึ้น
            {
                // Ladders are checked only after the full walk: 1→19, 7→12, 31→75, 40→69, 44→47
                // and 53→61. The token moves straight to the target node without turning.
                routePosition += 18;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 7)
            {
                routePosition += 5;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 31)
            {
                routePosition += 44;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 40)
            {
                // The ifs run in order on the updated position, so landing on 40 climbs to 69, and
                // then the snake at 69 below drops it to 36.
                routePosition += 29;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 44)
            {
                routePosition += 3;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 53)
            {
                routePosition += 8;
                nextPos = currentRoute.childNodeList[routePosition].position;
                Ladder.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }
            //==================================================================================================
            //Snake

            if (routePosition == 23)
            {
                // Snakes come after the ladders: 23→3, 28→22, 66→49, 69→36, 77→58 and 85→9. Each
                // one plays SnakeEat and slides straight to the lower node.
                routePosition -= 20;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 28)
            {
                routePosition -= 6;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 66)
            {
                routePosition -= 17;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 69)
            {
                routePosition -= 33;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 77)
            {
                routePosition -= 19;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            if (routePosition == 85)
            {
                routePosition -= 76;
                nextPos = currentRoute.childNodeList[routePosition].position;
                SnakeEat.Play();
                while (MoveToNextNode(nextPos))
                {
                    yield return null; // เรียก Update ใหม่
                }
            }

            // Clearing isMoving and setting DiceScriptMap10.CanRoll lets the next player's die
            // roll by itself once the turn passes.
            isMoving = false;
            DiceScriptMap10.CanRoll = true;

            //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>เปลี่ยน TurnManager<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
            if (steps == 0)
            {
                // The walk loop has counted steps down to zero, so this ends the turn. Cube moves
                // to a fixed position, and the shown number is cleared so no stone reacts to the
                // old value. The turn then passes to player 2.
                Cube.transform.position = new Vector3(-5.5f, 102.0f, 3.5f);
                DiceNumberTextScript.diceNumber = 0;
                TurnManager.TurnOneToTwo();
                Debug.Log("End Turn1");
            }

            //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>Check Player Pass or Lose<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
            if (GameOver && TurnManager.win)
            {
                // On a win, EntryCheck is closed so no further move starts, the victory sound
                // plays, and EscMenu is called by name six seconds later.
                EntryCheck = false;
                victory.Play();
                Invoke("EscMenu", 6);
            }
        }
    }

    public void EscMenu()
    {
        // Reached only through the delayed Invoke after a win.
        EscMenuSceneMap1.SetActive(true);
    }

    // Just Move Per Node
    private bool MoveToNextNode(Vector3 goal)
    {
        // Moves this object's transform at most SpeedMove × deltaTime toward goal and returns true
        // until it arrives. MoveTowards never overshoots, so the goal is reached exactly; at 5
        // units/s and 60 fps each call covers about 0.083 units.
        return goal != (transform.position = Vector3.MoveTowards(transform.position, goal, SpeedMove * Time.deltaTime));
    }
}
