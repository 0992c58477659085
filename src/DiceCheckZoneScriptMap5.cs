/*
 * Turns the settled dice into a number. FixedUpdate copies the velocity that DiceScriptMap5
 * publishes. While a collider named Side1 to Side6 stays in this trigger and that velocity is
 * exactly zero, DiceNumberTextScript.diceNumber becomes seven minus the side number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//For check number from dice
public class DiceCheckZoneScriptMap5 : MonoBehaviour
{
    private Vector3 diceVelocity;
    public int test;

    // Update is called once per frame
    void FixedUpdate()
    {
        diceVelocity = DiceScriptMap5.diceVelocity;
    }

    private void OnTriggerStay(Collider col)
    {

        if (diceVelocity.x == 0f && diceVelocity.y == 0f && diceVelocity.z == 0f)
        {
            // Any other collider name leaves diceNumber as it is. For example, Side2 gives 5.
            switch (col.gameObject.name)
            {
                case "Side1":
                    DiceNumberTextScript.diceNumber = 6;
                    break;
                case "Side2":
                    DiceNumberTextScript.diceNumber = 5;
                    break;
                case "Side3":
                    DiceNumberTextScript.diceNumber = 4;
                    break;
                case "Side4":
                    DiceNumberTextScript.diceNumber = 3;
                    break;
                case "Side5":
                    DiceNumberTextScript.diceNumber = 2;
                    break;
                case "Side6":
                    DiceNumberTextScript.diceNumber = 1;
                    break;
            }
        }

    }

}
