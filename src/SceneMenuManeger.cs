/*
 * Button handlers for the main menu. Credit, tutorial and multiplayer panels are shown or hidden
 * by toggling GameObjects assigned in the Inspector, and the other buttons load scenes by name or
 * quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMenuManeger : MonoBehaviour
{
    public GameObject BTExitCreditObject;
    public GameObject CreditObject;
    public GameObject BGblackObject;

    public GameObject Tutorial;
    public GameObject Multi;

    public void BTSerpent()
    {
        // Credits need three objects together: the exit button, the panel and the black
        // background. BTExitCredit hides exactly the same three.
        BTExitCreditObject.SetActive(true);
        CreditObject.SetActive(true);
        BGblackObject.SetActive(true);
    }
    public void BTExitCredit()
    {
        BTExitCreditObject.SetActive(false);
        CreditObject.SetActive(false);
        BGblackObject.SetActive(false);
    }
    public void BTStart()
    {
        SceneManager.LoadScene("SelectMap");
    }
    public void BTQuit()
    {
        // Application.Quit does nothing in the editor; it closes only a built player.
        Application.Quit();
    }
    public void BTChoseCharacter()
    {
        SceneManager.LoadScene("ChoseCharacter");
    }

    public void BTApplyCharacter()
    {
        SceneManager.LoadScene("MenuScene");
    }

    public void TutorialBT()
    {
        Tutorial.SetActive(true);
    }

    public void CloseTutorialBT()
    {
        Tutorial.SetActive(false);
    }
    
    public void MultiBT()
    {
        Multi.SetActive(true);
    }

    public void CloseMultilBT()
    {
        Multi.SetActive(false);
    }
}
