/*
 * Drives this map's menus and scene changes. Escape toggles the pause menu through a 0/1 counter
 * while the game is neither won nor lost, and the win and lose flags from TurnManager open the
 * matching end-story panel. The button handlers reset the shared static game state before loading
 * another scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneMap10Manager : MonoBehaviour
{
    public static bool EscPressed;
    private int count;
    public GameObject EscMenuSceneMap1UnPass;
    public GameObject StartStory;
    public GameObject EndStoryWin;
    public GameObject EndStoryLose;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && count == 0 && !TurnManager.lose && !TurnManager.win)
        {
            EscMenuSceneMap1UnPass.SetActive(true);
            count+=1;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && count == 1 && !TurnManager.lose && !TurnManager.win)
        {
            EscMenuSceneMap1UnPass.SetActive(false);
            count=0;
        }

        if (TurnManager.win)
        {
            EndStoryWin.SetActive(true);
        }

        if (TurnManager.lose)
        {
            EndStoryLose.SetActive(true);
        }        
    }

    public void StartStoryBT()
    {
        StartStory.gameObject.SetActive(false);
    }

    public void NextMap()
    {
        SetToDefault();
        SceneManager.LoadScene("SelectMap");
    }

    public void ReStartBT()
    {
        SetToDefault();
        SceneManager.LoadScene("map10");
    }

    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // The load is delayed 0.1 s through Invoke, which finds the method by its name string, so
        // BackToSelectMenuFN must keep that exact name.
        Invoke("BackToSelectMenuFN", 0.1f);
    }

    private void BackToSelectMenuFN()
         {
             SceneManager.LoadScene("SelectMap");
             SetToDefault();
         }

    
    /// <summary>
    /// The turn, stone and dice flags are static, so they keep their values across scene loads.
    /// Every button that leaves or restarts the map calls this first, so the next game starts on
    /// P1's turn with all four Map10 stones at position 0.
    /// </summary>
    public void SetToDefault()
    {
        DiceScriptMap10.CanRoll = true;

        TurnManager.win = false;

        // Only P1's turn is true
        TurnManager.P1 = true;
        TurnManager.P2 = false;
        TurnManager.P3 = false;
        TurnManager.P4 = false;

        // routePositions are 0
        Stone1Map10.routePosition = 0;
        Stone2Map10.routePosition = 0;
        Stone3Map10.routePosition = 0;
        Stone4Map10.routePosition = 0;

        // Bool are true
        Stone1Map10.EntryCheck = true;
        Stone2Map10.EntryCheck = true;
        Stone3Map10.EntryCheck = true;
        Stone4Map10.EntryCheck = true;

        // GameOvers are False
        Stone1Map10.GameOver = false;
        Stone2Map10.GameOver = false;
        Stone3Map10.GameOver = false;
        Stone4Map10.GameOver = false;

        // Reset Lose
        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
    }
}
