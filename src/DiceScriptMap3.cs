/*
 * Throws a physics die on the third board. Player one throws with Space, while on the other
 * players' turns a throw happens as soon as CanRoll is true, which the token scripts set after
 * each move. Every throw arms all four Stone Map3 EntryCheck flags and zeroes the shared dice
 * value; any GameOver disarms those flags instead.
 */
using UnityEngine;

public class DiceScriptMap3 : MonoBehaviour
{
    private static Rigidbody rb;
    public static Vector3 diceVelocity;
    public static bool CanRoll = true;

    public AudioSource AudioDice;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        // Copied into a static on every frame, so other scripts can read how the die is moving.
        diceVelocity = rb.velocity;

        if (Stone1Map3.GameOver || Stone2Map3.GameOver || Stone3Map3.GameOver || Stone4Map3.GameOver)
        {
            Stone1Map3.EntryCheck = false;
            Stone2Map3.EntryCheck = false;
            Stone3Map3.EntryCheck = false;
            Stone4Map3.EntryCheck = false;
        }
        else if ((Input.GetKeyDown(KeyCode.Space) && TurnManager.P1) || ((TurnManager.P2 || TurnManager.P3 || TurnManager.P4) && CanRoll))
        {
            // Cleared so that the automatic branch throws only once until a token finishes its
            // move.
            CanRoll = false;

            Stone1Map3.EntryCheck = true;
            Stone2Map3.EntryCheck = true;
            Stone3Map3.EntryCheck = true;
            Stone4Map3.EntryCheck = true;
            DiceNumberTextScript.diceNumber = 0;

            // Random.Range with int arguments excludes the top value, so each torque axis gets 0
            // to 499.
            float dirX = Random.Range(0, 500);
            float dirY = Random.Range(0, 500);
            float dirZ = Random.Range(0, 500);
            transform.localPosition = new Vector3(-10, 3, 10);
            transform.rotation = Quaternion.identity;
            rb.AddForce(transform.up * 1000);
            rb.AddTorque(dirX, dirY, dirZ);
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "PlaceDiceSound")
        {
            AudioDice.Play();
        }
    }
}
