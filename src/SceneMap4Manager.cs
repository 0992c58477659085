/*
 * Drives the Map4 menus and scene changes. Escape toggles the pause menu while the game is neither
 * won nor lost. The win or lose panel is shown once TurnManager reports a result. Each
 * scene-changing button first runs SetToDefault, which clears the static state shared by the dice,
 * stones and TurnManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneMap4Manager : MonoBehaviour
{
    public static bool EscPressed;
    /// <summary>
    /// 0 while the pause menu is hidden and 1 while it is shown. The two Escape branches flip it.
    /// </summary>
    private int count;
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
        //------------------------------------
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
        SceneManager.LoadScene("map5");
    }
    public void ReStartBT()
    {
        SetToDefault();
        SceneManager.LoadScene("Map4");
    }
    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // Invoke finds the method by its name string, so renaming BackToSelectMenuFN silently
        // breaks this call.
        Invoke("BackToSelectMenuFN", 0.1f);
    }
    private void BackToSelectMenuFN()
    {
        
        SceneManager.LoadScene("SelectMap");
        SetToDefault();
    }
    /// <summary>
    /// Static fields keep their values across scene loads. This must therefore run before any
    /// reload, or the new scene would start mid-game, e.g. with stones at their old routePosition
    /// or GameOver still set.
    /// </summary>
    public void SetToDefault()
    {
        DiceScriptMap4.CanRoll = true;
        TurnManager.win = false;
        TurnManager.P1 = true;
        TurnManager.P2 = false;
        TurnManager.P3 = false;
        TurnManager.P4 = false;
        Stone1Map4.routePosition = 0;
        Stone2Map4.routePosition = 0;
        Stone3Map4.routePosition = 0;
        Stone4Map4.routePosition = 0;
        //-----------------------------
        Stone1Map4.EntryCheck = true;
        Stone2Map4.EntryCheck = true;
        Stone3Map4.EntryCheck = true;
        Stone4Map4.EntryCheck = true;
        //-----------------------------
        Stone1Map4.GameOver = false;
        Stone2Map4.GameOver = false;
        Stone3Map4.GameOver = false;
        Stone4Map4.GameOver = false;
        //-----------------------------
        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
    }
}
