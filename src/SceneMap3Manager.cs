/*
 * Drives the menus of the third board. Escape toggles a pause panel until the game is won or lost,
 * and the win and lose flags in TurnManager show their end panels. The buttons restart the board,
 * move to Map4 or return to SelectMap. Turn flags, positions and GameOver live in statics that
 * survive scene loads, so every button first calls SetToDefault.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMap3Manager : MonoBehaviour
{
    public static bool EscPressed;
    /// <summary>
    /// Is 0 while the pause panel is hidden and 1 while it is shown; each Escape press flips it.
    /// </summary>
    int count = 0;
    public GameObject EscMenuSceneMap1UnPass;


    public GameObject StartStory;
    public GameObject EndStoryWin;
    public GameObject EndStoryLose;


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && count == 0 && !TurnManager.lose && !TurnManager.win)
        {
            EscMenuSceneMap1UnPass.SetActive(true);
            count++;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && count == 1 && !TurnManager.lose && !TurnManager.win)
        {
            EscMenuSceneMap1UnPass.SetActive(false);
            count = 0;
        }

      
        if(TurnManager.win == true)
        {
            EndStoryWin.SetActive(true);
        }

        if (TurnManager.lose == true)
        {
            EndStoryLose.SetActive(true);
        }

        
    }

    public void NextMap()
    {
        SetToDefault();
        SceneManager.LoadScene("Map4");
    }

    public void StartStoryBT()
    {
        StartStory.gameObject.SetActive(false);
    }

    public void ReStartBT()
    {
        SetToDefault();

        SceneManager.LoadScene("Map3");
    }

    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // The load runs 0.1 s later through Invoke by method name, and BackToSelectMenuFN resets
        // the statics a second time after calling LoadScene.
        Invoke("BackToSelectMenuFN", 0.1f);
    }

    void BackToSelectMenuFN()
    {
        SceneManager.LoadScene("SelectMap");
        SetToDefault();
    }

    public void SetToDefault()
    {
        DiceScriptMap3.CanRoll = true;
        TurnManager.win = false;

        TurnManager.P1 = true;
        TurnManager.P2 = false;
        TurnManager.P3 = false;
        TurnManager.P4 = false;

        // Puts every token back on node 0, so the next board starts fresh.
        Stone1Map3.routePosition = 0;
        Stone2Map3.routePosition = 0;
        Stone3Map3.routePosition = 0;
        Stone4Map3.routePosition = 0;

        Stone1Map3.EntryCheck = true;
        Stone2Map3.EntryCheck = true;
        Stone3Map3.EntryCheck = true;
        Stone4Map3.EntryCheck = true;

        Stone1Map3.GameOver = false;
        Stone2Map3.GameOver = false;
        Stone3Map3.GameOver = false;
        Stone4Map3.GameOver = false;

        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;

    }
}
