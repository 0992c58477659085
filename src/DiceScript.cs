/*
 * Throws the die when the current turn allows it and shares its live velocity so the check zone
 * can tell when it has settled; CanRoll gates automatic throws and is reopened by a stone after
 * its move.
 */
using UnityEngine;

public class DiceScript : MonoBehaviour
{
    static Rigidbody rb;
    public static Vector3 diceVelocity;
    public static bool CanRoll = true;
    public AudioSource AudioDice;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        // Copied before the game-over check, so the check zone still sees velocity after play
        // ends.
        diceVelocity = rb.velocity;

        if (Stone1.GameOver || Stone2.GameOver || Stone3.GameOver || Stone4.GameOver)
        {
            Stone1.EntryCheck = false;
            Stone2.EntryCheck = false;
            Stone3.EntryCheck = false;
            Stone4.EntryCheck = false;
            return;
        }
        // The first player's turn throws only on Space; the other turns throw automatically
        // whenever CanRoll is true, which is why it is cleared straight away.
        if ((Input.GetKeyDown(KeyCode.Space) && TurnManager.P1) || ((TurnManager.P2 || TurnManager.P3 || TurnManager.P4) && CanRoll))
        {
            CanRoll = false;

            Stone1.EntryCheck = true;
            Stone2.EntryCheck = true;
            Stone3.EntryCheck = true;
            Stone4.EntryCheck = true;

            // Zeroing the shared number keeps stones from moving until the check zone reads the
            // new face.
            DiceNumberTextScript.diceNumber = 0;

            float x = Random.Range(0, 500);
            float y = Random.Range(0, 500);
            float z = Random.Range(0, 500);


            transform.localPosition = new Vector3(-5.5f, 3f, 3.7f);
            transform.rotation = Quaternion.identity;
            rb.AddForce(transform.up * 1000);
            rb.AddTorque(x, y, z);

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
