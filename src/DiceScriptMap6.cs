/*
 * Rolls the physical die and publishes its velocity. Update copies the Rigidbody velocity into the
 * static diceVelocity that the check zone reads, and when a roll is allowed it resets the die and
 * throws it with an upward force and random torque.
 */
using UnityEngine;

public class DiceScriptMap6 : MonoBehaviour
{
    static Rigidbody rb;

    public static bool CanRoll = true;

    public static Vector3 diceVelocity;

    public AudioSource AudioDice;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        diceVelocity = rb.velocity;

        // stop the game once a stone has arrived
        if (Stone1Map6.GameOver || Stone2Map6.GameOver || Stone3Map6.GameOver || Stone4Map6.GameOver)
        {
            // While any stone has finished, clearing every EntryCheck keeps all stones from
            // moving.
            Stone1Map6.EntryCheck = false;
            Stone2Map6.EntryCheck = false;
            Stone3Map6.EntryCheck = false;
            Stone4Map6.EntryCheck = false;
        }
        else
        {
            // By operator precedence, player 1 rolls on Space, while players 2 to 4 roll without
            // input whenever CanRoll is set.
            if (Input.GetKeyDown(KeyCode.Space) && TurnManager.P1 || ((TurnManager.P2 || TurnManager.P3 || TurnManager.P4) && CanRoll))
            {
                CanRoll = false;
                Stone1Map6.EntryCheck = true;
                Stone2Map6.EntryCheck = true;
                Stone3Map6.EntryCheck = true;
                Stone4Map6.EntryCheck = true;
                // Zeroing the number makes the stones wait until the check zone reports the new
                // face.
                DiceNumberTextScript.diceNumber = 0;
                float dirX = Random.Range(0, 500);
                float dirY = Random.Range(0, 500);
                float dirZ = Random.Range(0, 500);
                transform.localPosition = new Vector3(-5.5f, 3, 3.5f);
                transform.rotation = Quaternion.identity;
                rb.AddForce(transform.up * 1000);
                rb.AddTorque(dirX, dirY, dirZ);
            }
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "PlaceDiceSound")
        {
            AudioDice.Play();
        }
    }

}
