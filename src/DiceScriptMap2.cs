/*
 * Throws the physics die and publishes its velocity each frame for the check zone. A throw arms
 * EntryCheck on all four stones, clears the dice number and sets CanRoll to false, so no further
 * throw starts until another script sets CanRoll back to true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DiceScriptMap2 : MonoBehaviour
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
        diceVelocity = rb.velocity;

        // Once any stone has ended the game, all stones are disarmed every frame and no throw is
        // allowed.
        if (Stone1Map2.GameOver || Stone2Map2.GameOver || Stone3Map2.GameOver || Stone4Map2.GameOver)
        {
            Stone1Map2.EntryCheck = false;
            Stone2Map2.EntryCheck = false;
            Stone3Map2.EntryCheck = false;
            Stone4Map2.EntryCheck = false;
            return;
        }

        // dice random throw
        if (Input.GetKeyDown(KeyCode.Space) && TurnManager.P1 == true || ((TurnManager.P2 == true || TurnManager.P3 == true || TurnManager.P4 == true) && CanRoll == true))
        {
            // Player one throws with Space. For players two to four, a throw starts without a key
            // whenever CanRoll is true.
            CanRoll = false;
            Stone1Map2.EntryCheck = true;
            Stone2Map2.EntryCheck = true;
            Stone3Map2.EntryCheck = true;
            Stone4Map2.EntryCheck = true;

            // Zeroed so the stones wait for the new face instead of acting on the previous result.
            DiceNumberTextScript.diceNumber = 0;
            // Random.Range with integer arguments returns 0 to 499 here, giving a random spin on
            // each axis.
            float dirX = Random.Range(0, 500);
            float dirY = Random.Range(0, 500);
            float dirZ = Random.Range(0, 500);
            transform.localPosition = new Vector3(-10f, 3f, 10f);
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
