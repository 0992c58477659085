/*
 * Drives this map's menus and scene changes. Update toggles the Escape menu and shows the win or
 * lose panel from the TurnManager flags. The button handlers put the shared static game state back
 * through SetToDefault before loading another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMap7Manager : MonoBehaviour
{
    public static bool EscPressed;
    public GameObject EscMenuSceneMap1UnPass, StartStory, EndStoryWin, EndStoryLose;
    /// <summary>
    /// Tracks the Escape menu state: 0 means closed and 1 means open.
    /// </summary>
    private int count;


    // Update is called once per frame
    void Update()
    {
        // Escape toggles the menu only while the game is neither won nor lost, and count decides
        // whether it shows or hides.
        if (Input.GetKeyDown(KeyCode.Escape) && count == 0 && TurnManager.lose == false && TurnManager.win == false)
        {
            EscMenuSceneMap1UnPass.SetActive(true);
            count = count + 1;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && count == 1 && TurnManager.lose == false && TurnManager.win == false)
        {
            EscMenuSceneMap1UnPass.SetActive(false);
            count = 0;

        }
        // These panels are activated on every frame the flag is set, and nothing here hides them
        // again.
        if (TurnManager.win == true)
        {
            EndStoryWin.SetActive(true);
        }

        if (TurnManager.lose == true)
        {
            EndStoryLose.SetActive(true);
        }


    }
    public void StartStoryBT()
    {
        StartStory.SetActive(false);
    }

    public void NextMap()
    {
        SetToDefault();
        SceneManager.LoadScene("map8");
    }
    public void ReStartBT()
    {
        SetToDefault();
        SceneManager.LoadScene("map7");

    }

    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // The load runs 0.1 seconds later through Invoke by name, so the string must match the
        // BackToSelectMenuFN method name exactly.
        Invoke("BackToSelectMenuFN", 0.1f);
        
    }

    private void BackToSelectMenuFN()
    {
        SceneManager.LoadScene("SelectMap");
        SetToDefault();
    }

    /// <summary>
    /// Static fields keep their values across SceneManager.LoadScene. Here the turn flags, stone
    /// positions, entry flags and game-over flags return to their start values, with player 1 to
    /// move and rolling allowed.
    /// </summary>
    public void SetToDefault()
    {
        DiceScriptMap7.CanRoll = true;
        TurnManager.win = false;
        TurnManager.P1 = true;
        TurnManager.P2 = false;
        TurnManager.P3 = false;
        TurnManager.P4 = false;
        Stone1Map7.routePosition = 0;
        Stone2Map7.routePosition = 0;
        Stone3Map7.routePosition = 0;
        Stone4Map7.routePosition = 0;
        Stone1Map7.EntryCheck = true;
        Stone2Map7.EntryCheck = true;
        Stone3Map7.EntryCheck = true;
        Stone4Map7.EntryCheck = true;
        Stone1Map7.GameOver = false;
        Stone2Map7.GameOver = false;
        Stone3Map7.GameOver = false;
        Stone4Map7.GameOver = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
    }
}
