/*
 * Plays one of three assigned clips as a one-shot on a single audio source, so overlapping button
 * sounds layer instead of cutting each other off.
 */
using UnityEngine;
using UnityEngine.UI;

public class BTNFX : MonoBehaviour
{
    public AudioSource MyFx;
    public AudioClip HoverFx;
    public AudioClip ClickFX;
    public AudioClip LockFx;

    public void HoverBTN()
    {
        MyFx.PlayOneShot(HoverFx);
    }
    public void ClickBTN()
    {
        MyFx.PlayOneShot(ClickFX);
    }
    public void LockBTN()
    {
        MyFx.PlayOneShot(LockFx);
    }
}
