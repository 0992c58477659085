/*
 * Drives this map's menus and scene changes. Update toggles the Escape menu and shows the win or
 * lose story panels, and the button handlers reset the shared static game state through
 * SetToDefault before loading another scene. The reset matters because static fields on
 * TurnManager, the die and the stones keep their values across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class SceneMap6Manager : MonoBehaviour
{
    public static bool EscPressed;
    public GameObject EscMenuSceneMap1UnPass;
    /// <summary>
    /// Escape menu state: 0 hidden, 1 shown; it toggles only while neither win nor lose is set.
    /// </summary>
    int count = 0;
    public GameObject StartStory;
    public GameObject EndStoryWin;
    public GameObject EndStoryLose;

    // Update is called once per frame
    void Update()
    {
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

        // Checked every frame, so each end panel stays active for as long as its flag is set.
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
        SceneManager.LoadScene("map7");
    }

    public void ReStartBT()
    {
        SetToDefault();
        SceneManager.LoadScene("map6");
    }
    public void BackToSelectMenuBT()
    {
        SetToDefault();
        // The scene loads 0.1 s later through a method name, so renaming BackToSelectMenuFN breaks
        // this call.
        Invoke("BackToSelectMenuFN", 0.1f);
    }

    void BackToSelectMenuFN()
    {
        SceneManager.LoadScene("SelectMap");
        SetToDefault();
    }
    public void SetToDefault()
    {
        // Restores player 1's turn with rolling allowed, and puts every stone back at position 0
        // with EntryCheck on.
        DiceScriptMap6.CanRoll = true;
        TurnManager.win = false;
        TurnManager.P1 = true;
        TurnManager.P2 = false;
        TurnManager.P3 = false;
        TurnManager.P4 = false;
        Stone1Map6.routePosition = 0;
        Stone2Map6.routePosition = 0;
        Stone3Map6.routePosition = 0;
        Stone4Map6.routePosition = 0;
        Stone1Map6.EntryCheck = true;
        Stone2Map6.EntryCheck = true;
        Stone3Map6.EntryCheck = true;
        Stone4Map6.EntryCheck = true;
        Stone1Map6.GameOver = false;
        Stone2Map6.GameOver = false;
        Stone3Map6.GameOver = false;
        Stone4Map6.GameOver = false;

        TurnManager.lose = false;
        TurnManager.lose = false;
        TurnManager.lose = false;
    }
}
