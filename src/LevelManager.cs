/*
 * Hides each level's map object every frame while its static unlock flag is set; being static, the
 * flags outlast scene loads.
 */
using UnityEngine;


public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Only level 1 starts set, so its map object is hidden from the first frame; Stone1 sets
    /// Level2 on a win.
    /// </summary>
    public static bool Level1 = true;
    public static bool Level2 = false;
    public static bool Level3 = false;
    public static bool Level4 = false;
    public static bool Level5 = false;
    public static bool Level6 = false;
    public static bool Level7 = false;
    public static bool Level8 = false;
    public static bool Level9 = false;
    public static bool Level10 = false;
    public GameObject MapLevel1;
    public GameObject MapLevel2;
    public GameObject MapLevel3;
    public GameObject MapLevel4;
    public GameObject MapLevel5;
    public GameObject MapLevel6;
    public GameObject MapLevel7;
    public GameObject MapLevel8;
    public GameObject MapLevel9;
    public GameObject MapLevel10;



    /// <summary>
    /// This only ever deactivates objects, so once a flag is set its map stays hidden for the
    /// scene, and a map whose flag is unset keeps whatever active state the scene gave it.
    /// </summary>
    void Update()
    {
        if (Level1)
        {
            MapLevel1.SetActive(false);
        }
        if (Level2)
        {
            MapLevel2.SetActive(false);
        }
        if (Level3)
        {
            MapLevel3.SetActive(false);
        }
        if (Level4)
        {
            MapLevel4.SetActive(false);
        }
        if (Level5)
        {
            MapLevel5.SetActive(false);
        }
        if (Level6)
        {
            MapLevel6.SetActive(false);
        }
        if (Level7)
        {
            MapLevel7.SetActive(false);
        }
        if (Level8)
        {
            MapLevel8.SetActive(false);
        }
        if (Level9)
        {
            MapLevel9.SetActive(false);
        }
        if (Level10)
        {
            MapLevel10.SetActive(false);
        }
    }
}
