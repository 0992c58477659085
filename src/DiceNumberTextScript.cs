/*
 * Mirrors the shared die value into this object's Text every frame; other scripts write the static
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiceNumberTextScript : MonoBehaviour
{
    Text text;
    public static int diceNumber;
    void Start()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {
        text.text = diceNumber.ToString();
    }
}
