/*
 * Keeps a single music object alive across scene loads. Awake destroys this copy when another
 * GameMusic-tagged object already exists, and the two-argument Update destroys it outside the
 * menu, map-select and character scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoNotDestroy : MonoBehaviour
{
    void Awake()
    {
        if (GameObject.FindGameObjectsWithTag("GameMusic").Length > 1)
        {
            
                Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        SceneManager.sceneLoaded += Update;
    }

    // Update is called once per frame
    void Update()
    {


    }
    void Update(Scene scene, LoadSceneMode mode)
    {
        if (scene.name != "MenuScene" && scene.name != "SelectMap" && scene.name != "ChoseCharacter")
        {
            Destroy(gameObject);
        }
    }
}
