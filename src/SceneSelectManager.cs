/*
 * Button handlers for the map-select screen. Each map button loads one scene by name, and the back
 * buttons return to MenuScene after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSelectManager : MonoBehaviour
{
    //select map
    public void Map1BT()
    {
        // Names must match the scenes exactly, including the mixed capitalisation: MapOneScene,
        // Map2–Map4 and map5–map10.
        SceneManager.LoadScene("MapOneScene");
    }
    public void Map2BT()
    {
        SceneManager.LoadScene("Map2");
    }
    public void Map3BT()
    {
        SceneManager.LoadScene("Map3");
    }
    public void Map4BT()
    {
        SceneManager.LoadScene("Map4");
    }
    public void Map5BT()
    {
        SceneManager.LoadScene("map5");
    }
    public void Map6BT()
    {
        SceneManager.LoadScene("map6");
    }
    public void Map7BT()
    {
        SceneManager.LoadScene("map7");
    }
    public void Map8BT()
    {
        SceneManager.LoadScene("map8");
    }
    public void Map9BT()
    {
        SceneManager.LoadScene("map9");
    }
    public void Map10BT()
    {
        SceneManager.LoadScene("map10");
    }
    // select map
    // Quit
    public IEnumerable BackToMenuB2T()
    {
        // Enumerating this yields a 0.2 s wait, then loads the menu.
        yield return new WaitForSeconds(0.2f);
        SceneManager.LoadScene("MenuScene");
    }
    public void BackToMenuSceneBT()
    {
        // Invoke calls MenuSceneFN by name after 0.17 s, so renaming that method breaks the back
        // button.
        Invoke("MenuSceneFN", 0.17f);
    }

    void MenuSceneFN()
    {
        SceneManager.LoadScene("MenuScene");
    }
    //Quit
}
