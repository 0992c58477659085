/*
 * Runs the map-8 scene's menus. Escape toggles a pause panel while no result is set. The win or
 * lose panel shows once TurnManager reports a result. Each button handler resets the shared static
 * game state before loading another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMap8Manager : MonoBehaviour
{
    //Menu
    public static bool EscPressed;
    private int count;

    //UI
    public GameObject EscMenuSceneMap1UnPass;
    public GameObject StartStory;
    public GameObject EndStoryWin, EndStoryLose;

    //Other
    void Update()
    {
        // count tracks the panel: 0 is hidden, 1 is shown. The else-if keeps one key press from
        // both opening and closing it.
        if (Input.GetKeyDown(KeyCode.Escape) && count == 0 && TurnManager.lose==false && TurnManager.win==false)
        {
            EscMenuSceneMap1UnPass.SetActive(true);
            count++;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && count == 1 && TurnManager.lose == false && TurnManager.win == false)
        {
            EscMenuSceneMap1UnPass.SetActive(false);
            count = 0;
        }

        // Checked every frame, so the panel is forced active until SetToDefault clears the flag.
        if (TurnManager.win)
        {
            EndStoryWin.SetActive(true);
        }
        if(TurnManager.lose)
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
        SceneManager.LoadScene("map9");
    }
    public void ReStartBT()
    {
        SetToDefault();
        SceneManager.LoadScene("map8");
    }
    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // The select scene loads 0.1 s later through Invoke by method name, so the string must
        // keep matching BackToSelectMenuFN.
        Invoke("BackToSelectMenuFN", 0.1f);
    }
    void BackToSelectMenuFN()
    {
        SceneManager.LoadScene("SelectMap");
        SetToDefault();
    }
    /// <summary>
    /// Static fields outlive scene loads. Without this reset, the next scene would inherit the old
    /// turn, positions, EntryCheck, GameOver and lose flags. P1 gets the first turn again.
    /// </summary>
    public void SetToDefault()
    {
        DiceScriptMap8.CanRoll = true;
        TurnManager.win = false;
        TurnManager.P1= true;
        TurnManager.P2= false;
        TurnManager.P3= false;
        TurnManager.P4= false;
        Stone1Map8.routePosition = 0;
        Stone2Map8.routePosition = 0;
        Stone3Map8.routePosition = 0;
        Stone4Map8.routePosition = 0;
        Stone1Map8.EntryCheck = true;
        Stone2Map8.EntryCheck= true;
        Stone3Map8.EntryCheck = true;
        Stone4Map8.EntryCheck= true;
        Stone1Map8.GameOver= false;
        Stone2Map8.GameOver= false;
        Stone3Map8.GameOver = false;
        Stone4Map8.GameOver = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
    }
}
