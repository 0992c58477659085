/*
 * Rolls the shared die. Every frame it publishes the Rigidbody velocity through the static
 * diceVelocity, and on a roll it clears the shown number, resets the die's pose and throws it up
 * with random spin. Any stone's GameOver stops rolling and closes every stone's EntryCheck.
 */
using UnityEngine;

// Decide Rollin' Mechanism
public class DiceScriptMap10 : MonoBehaviour
{
    static Rigidbody rb;
    public static Vector3 diceVelocity;

    public AudioSource AudioDice ;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    public static bool CanRoll = true;


    void Update()
    {
        // global static variable to check dice
        diceVelocity = rb.velocity;

        if (Stone1Map10.GameOver == true || Stone2Map10.GameOver == true || Stone3Map10.GameOver == true || Stone4Map10.GameOver == true )
        {
            Stone1Map10.EntryCheck = false;
            Stone2Map10.EntryCheck = false;
            Stone3Map10.EntryCheck = false;
            Stone4Map10.EntryCheck = false;
            return;
        }

        // P1 rolls with Space; on P2–P4 the roll fires by itself while CanRoll is true, and it is
        // cleared here until a stone's Move sets it again.
        if ((Input.GetKeyDown(KeyCode.Space) && TurnManager.P1) || ((TurnManager.P2 || TurnManager.P3 || TurnManager.P4) && CanRoll))
        {
            CanRoll = false;
            Stone1Map10.EntryCheck = true;
            Stone2Map10.EntryCheck = true;
            Stone3Map10.EntryCheck = true;
            Stone4Map10.EntryCheck = true;
            DiceNumberTextScript.diceNumber = 0;

            // Integer overload of Range, so each spin value is 0–499.
            float dirX = Random.Range(0, 500);
            float dirY = Random.Range(0, 500);
            float dirZ = Random.Range(0, 500); // Spin Speeds

            transform.localPosition = new Vector3(-5.5f,4.0f,3.5f); // Reset Pos Dice
            transform.rotation = Quaternion.identity;

            rb.AddForce(transform.up * 1000);
            rb.AddTorque(dirX, dirY, dirZ);
        }
    }

    public void OnCollisionEnter(Collision collision)
        {
            if (collision.gameObject.tag == ("PlaceDiceSound"))
            {
                AudioDice.Play();
            }
        }
}
