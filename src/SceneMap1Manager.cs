/*
 * Drives the first map's menus: Escape toggles a pause menu, the win or lose flag shows the
 * matching end panel, and each button handler resets the shared static game state before loading a
 * scene. The reset matters because turn, position and game-over flags are statics that survive
 * scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneMap1Manager : MonoBehaviour
{
    public static bool EscPressed = false;
    /// <summary>
    /// 0 means the menu is closed and 1 means open; Escape is ignored once the game is won or lost.
    /// </summary>
    int count;
    public GameObject EscMenuSceneMap1UnPass;
    public GameObject StartStory;
    public GameObject EndStoryWin;
    public GameObject EndStoryLose;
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
    public void NextMapBT()
    {
        SetToDefault();
        SceneManager.LoadScene("Map2");

    }

    public void ReStartBT()
    {
        SetToDefault();
        SceneManager.LoadScene("MapOneScene");
    }
    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // The load is deferred 0.1 seconds through Invoke, which finds the private method by name,
        // so renaming it breaks this call.
        Invoke("BackToSelectMenuFN", 0.1f);
    }
    private void BackToSelectMenuFN()
    {
        SceneManager.LoadScene("SelectMap");
        SetToDefault();
    }
    public void SetToDefault()
    {
        // Restores first-player turn, route start, open entry and cleared game-over, win and lose
        // flags.
        DiceScript.CanRoll = true;
        TurnManager.win = false;
        TurnManager.P1 = true;
        TurnManager.P2 = false;
        TurnManager.P3 = false;
        TurnManager.P4 = false;
        Stone1.routePosition = 0;
        Stone2.routePosition = 0;
        Stone3.routePosition = 0;
        Stone4.routePosition = 0;
        Stone1.EntryCheck = true;
        Stone2.EntryCheck = true;
        Stone3.EntryCheck = true;
        Stone4.EntryCheck = true;
        Stone1.GameOver = false;
        Stone2.GameOver = false;
        Stone3.GameOver = false;
        Stone4.GameOver = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;

    }
}
