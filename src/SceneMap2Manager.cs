/*
 * Drives the map2 scene's menus. Escape toggles the pause menu while the game is undecided, and
 * the win or lose panel is shown once TurnManager reports an outcome. The buttons load Map3, Map2
 * or SelectMap after SetToDefault resets the static turn, dice and stone state, which would
 * otherwise carry over into the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMap2Manager : MonoBehaviour
{
    public static bool EscPressed;
    /// <summary>
    /// Holds 0 while the pause menu is hidden and 1 while it is shown.
    /// </summary>
    private int count;
    public GameObject EscMenuSceneMap1UnPass;
    public GameObject StartStory;
    public GameObject EndStoryWin;
    public GameObject EndStoryLose;

    // Update is called once per frame
    void Update()
    {
        // esc is pass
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
        // Checked every frame, so the end panel stays active for as long as the flag is set.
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
        SceneManager.LoadScene("Map3");
    }

    public void ReStartBT()
    {
        SetToDefault();
        SceneManager.LoadScene("Map2");

    }

    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // The scene loads after a 0.1 second delay, through Invoke, which finds BackToSelectMenuFN
        // by name.
        Invoke("BackToSelectMenuFN", 0.1f);
    }

    void BackToSelectMenuFN()
    {
        SceneManager.LoadScene("SelectMap");
        SetToDefault();
    }

    /// <summary>
    /// Static fields keep their values across scene loads. This method puts player one first, lets
    /// the dice roll, zeroes and re-arms all four stones, and clears GameOver, win and lose.
    /// </summary>
    public void SetToDefault()
    {
        DiceScriptMap2.CanRoll = true;
        TurnManager.win = false;
        TurnManager.P1 = true;
        TurnManager.P2 = false;
        TurnManager.P3 = false;
        TurnManager.P4 = false;
        Stone1Map2.routePosition = 0;
        Stone2Map2.routePosition = 0;
        Stone3Map2.routePosition = 0;
        Stone4Map2.routePosition = 0;
        Stone1Map2.EntryCheck = true;
        Stone2Map2.EntryCheck = true;
        Stone3Map2.EntryCheck = true;
        Stone4Map2.EntryCheck = true;
        Stone1Map2.GameOver = false;
        Stone2Map2.GameOver = false;
        Stone3Map2.GameOver = false;
        Stone4Map2.GameOver = false;

        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
    }



}
