/*
 * Reads the die's face while it rests in this trigger. Each physics step copies the die's
 * velocity, and while all three components are exactly zero, any side collider staying in the zone
 * sets the shown value to 7 minus its side number.
 */
using UnityEngine;

public class DiceCheckZoneScriptMap3 : MonoBehaviour
{
    private Vector3 diceVelocity;
    public int test;

    void FixedUpdate()
    {
        diceVelocity = DiceScriptMap3.diceVelocity;

    }

    void OnTriggerStay(Collider col)
    {
        if (diceVelocity.x == 0f && diceVelocity.y == 0f && diceVelocity.z == 0f)
        {
            switch (col.gameObject.name)
            {
                // Side1 gives 6 and Side6 gives 1. In the cube the host builds, Side n and Side 7
                // − n lie on opposite faces.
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
