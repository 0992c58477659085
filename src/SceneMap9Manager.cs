/*
 * Drives map 9's menus and scene changes: Escape toggles the pause menu while the game is
 * undecided, the win and lose flags open the end panels, and the button handlers reset the shared
 * static game state before loading another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMap9Manager : MonoBehaviour
{
    public static bool EscPressed = false;
    /// <summary>
    /// 0 while the pause menu is hidden, 1 while it is shown.
    /// </summary>
    int count = 0;
    public GameObject EscMenuSceneMap1UnPass;
    public GameObject StartStory;
    public GameObject EndStoryWin;
    public GameObject EndStoryLose;    
    void Update()
    {
        // Escape toggles nothing once win or lose is set.
        if (Input.GetKeyDown(KeyCode.Escape) && count == 0 && TurnManager.lose == false && TurnManager.win == false)
        {
            EscMenuSceneMap1UnPass.SetActive(true);
            count++;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && count == 1 && TurnManager.lose == false && TurnManager.win == false)
        {
            EscMenuSceneMap1UnPass.SetActive(false);
            count = 0;
        }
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
        StartStory.gameObject.SetActive(false);
    }
    public void NextMap()
    {
        SetToDefault();
        SceneManager.LoadScene("map10");
    }
    public void ReStartBT()
    {
        
        SetToDefault();
        SceneManager.LoadScene("map9");
    }
    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // Loads after a 0.1 second delay through Invoke by method name, and the state is reset
        // again after the load call.
        Invoke("BackToSelectMenuFN", 0.1f);
    }
    void BackToSelectMenuFN()
    {
        SceneManager.LoadScene("SelectMap");
        SetToDefault();
    }
    /// <summary>
    /// Static fields keep their values across scene loads, so the turn, position, entry and
    /// game-over flags are put back to a fresh game here: player one's turn, every stone at route
    /// position 0 and allowed to move.
    /// </summary>
    public void SetToDefault()
    {
        DiceScriptMap9.CanRoll = true;
        TurnManager.win = false;        
        TurnManager.P1 = true;
        TurnManager.P2 = false;
        TurnManager.P3 = false;
        TurnManager.P4 = false;
        Stone1Map9.routePosition = 0;
        Stone2Map9.routePosition = 0;
        Stone3Map9.routePosition = 0;
        Stone4Map9.routePosition = 0;
        Stone1Map9.EntryCheck = true;
        Stone2Map9.EntryCheck = true;
        Stone3Map9.EntryCheck = true;
        Stone4Map9.EntryCheck = true;
        Stone1Map9.GameOver = false;
        Stone2Map9.GameOver = false;
        Stone3Map9.GameOver = false;
        Stone4Map9.GameOver = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
    }
}
