/*
 * Throws the die and publishes its velocity for the check zone. Once any of the four stones
 * reports game over, no roll starts and every stone's entry flag is cleared. Otherwise a roll
 * resets the die to a fixed pose and adds force and spin.
 */
using UnityEngine;

public class DiceScriptMap7 : MonoBehaviour
{

    /// <summary>
    /// This is static, so the Rigidbody found in Start is shared by every instance.
    /// </summary>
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
        diceVelocity = rb.velocity;
        if (Stone1Map7.GameOver == true || Stone2Map7.GameOver == true || Stone3Map7.GameOver == true || Stone4Map7.GameOver == true)
        {
            Stone1Map7.EntryCheck = false;
            Stone2Map7.EntryCheck = false;
            Stone3Map7.EntryCheck = false;
            Stone4Map7.EntryCheck = false;
        }
        else
        {
            // && binds before ||, so player 1 rolls on each Space press whatever CanRoll is, while
            // turns 2–4 roll by themselves whenever CanRoll is true.
            if (Input.GetKeyDown(KeyCode.Space) && TurnManager.P1 == true || ((TurnManager.P2 == true || TurnManager.P3 == true || TurnManager.P4 == true) && CanRoll == true))
            {
                CanRoll = false;
                Stone1Map7.EntryCheck = true;
                Stone2Map7.EntryCheck = true;
                Stone3Map7.EntryCheck = true;
                Stone4Map7.EntryCheck = true;
                // Clearing the number before the throw keeps stones from moving until the check
                // zone reads a new face.
                DiceNumberTextScript.diceNumber = 0;
                // The int overload of Random.Range is used, so each torque axis gets a whole
                // number from 0 to 499.
                float dirX = Random.Range(0, 500);
                float dirY = Random.Range(0, 500);
                float dirZ = Random.Range(0, 500);
                transform.localPosition = new Vector3(-3.5f, 3f, 13.5f);
                transform.rotation = Quaternion.identity;
                rb.AddForce(transform.up * 1000);
                rb.AddTorque(dirX, dirY, dirZ);
            }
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
