/*
 * Throws the die for map 9 and gates the four stones: each frame it publishes the rigidbody
 * velocity for the check zone, clears every stone's EntryCheck once any stone reports game over,
 * and on a roll arms all stones, zeroes the dice number and launches the die.
 */
using UnityEngine;
public class DiceScriptMap9 : MonoBehaviour
{
    public static bool CanRoll = true;
    static Rigidbody rb;
    public static Vector3 diceVelocity;
    public AudioSource AudioDice;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }
    void Update()
    {
        diceVelocity = rb.velocity;
        if (Stone1Map9.GameOver == true || Stone2Map9.GameOver == true || Stone3Map9.GameOver == true || Stone4Map9.GameOver == true)
        {
            Stone1Map9.EntryCheck = false;
            Stone2Map9.EntryCheck = false;
            Stone3Map9.EntryCheck = false;
            Stone4Map9.EntryCheck = false;
        }
        else if (Input.GetKeyDown("space") && TurnManager.P1 == true || ((TurnManager.P2 == true || TurnManager.P3 == true || TurnManager.P4 == true) && CanRoll == true))
        {
            CanRoll = false;
            Stone1Map9.EntryCheck = true;
            Stone2Map9.EntryCheck = true;
            Stone3Map9.EntryCheck = true;
            Stone4Map9.EntryCheck = true;

            // Zero makes the stones wait until the check zone reports the settled face.
            DiceNumberTextScript.diceNumber = 0;

            // Integer overload, so each torque axis gets a whole number from 0 to 499.
            float dirX = Random.Range(0, 500);
            float dirY = Random.Range(0, 500);
            float dirZ = Random.Range(0, 500);
            transform.localPosition = new Vector3(-5.5f, 4, 3.5f);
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
