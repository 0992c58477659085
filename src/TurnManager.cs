/*
 * Keeps the shared turn and result flags as statics. Each Turn method clears one player's flag and
 * sets the next, so the turn cycles 1→2→3→4→1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TurnManager : MonoBehaviour
{
    public static bool P1 = true;
    public static bool P2 = false;
    public static bool P3 = false;
    public static bool P4 = false;
    public static bool win = false;
    public static bool lose = false;


    /// <summary>
    /// Touches only these two flags.
    /// </summary>
    public static void TurnOneToTwo()
    {
        P1 = false;
        P2 = true;
    }

    public static void TurnTwoToThree()
    {
        P2 = false;
        P3 = true;
    }

    public static void TurnThreeToFour()
    {
        P3 = false;
        P4 = true;
    }

    public static void TurnFourToOne()
    {
        P4 = false;
        P1 = true;
    }
}
