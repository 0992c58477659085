/*
 * Hides the assigned story panel when its button handler is called.
 */
using UnityEngine;

public class NextStory : MonoBehaviour
{
    public GameObject StartStory;
    public void StartStoryBT()
    {
        StartStory.gameObject.SetActive(false);
    }
}
