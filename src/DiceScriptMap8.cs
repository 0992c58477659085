/*
 * Throws the die and publishes its motion. Update copies the Rigidbody velocity into the static
 * diceVelocity for the check zone. Once any stone reports GameOver it disarms every stone and
 * stops. Otherwise it launches the die whenever the roll condition holds.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class DiceScriptMap8 : MonoBehaviour
{
    private static Rigidbody rb;
    public static bool CanRoll = true;
    public static Vector3 diceVelocity;
    public AudioSource AudioDice;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }
    void Update()
    {
        diceVelocity = rb.velocity;

        if (Stone1Map8.GameOver || Stone2Map8.GameOver || Stone3Map8.GameOver || Stone4Map8.GameOver)       //End
        {
            Stone1Map8.EntryCheck = false;
            Stone2Map8.EntryCheck= false;
            Stone3Map8.EntryCheck= false;
            Stone4Map8.EntryCheck= false;
            return;
        }
        // && binds tighter than ||, so this holds on Space during P1's turn, or whenever P2, P3 or
        // P4 has the turn and CanRoll is set. CanRoll is cleared at once, so it fires once until a
        // stone sets it back.
        if (Input.GetKeyDown(KeyCode.Space) && TurnManager.P1 || (TurnManager.P2 || TurnManager.P3 || TurnManager.P4) && CanRoll)
        {
            CanRoll = false;
            Stone1Map8.EntryCheck = true;
            Stone2Map8.EntryCheck = true;
            Stone3Map8.EntryCheck= true;
            Stone4Map8.EntryCheck= true;
            // Zeroing the shared roll stops the stones from moving on the old value until the
            // check zone reports the new face.
            DiceNumberTextScript.diceNumber = 0;
            // Integer overload: each torque component is 0 to 499.
            float randX = Random.Range(0, 500);
            float randY = Random.Range(0, 500);
            float randZ = Random.Range(0, 500);
            // A fixed start pose and identity rotation, so only the random torque varies between
            // throws.
            transform.localPosition= new Vector3(-5.5f, 3f, 3.5f);
            transform.rotation = Quaternion.identity;
            rb.AddForce(transform.up * 1000);
            rb.AddTorque(randX, randY, randZ);
        }
    }
    public void OnCollisionEnter(Collision collision)
    {
            switch (collision.gameObject.tag)
            {
                case "PlaceDiceSound":
                    AudioDice.Play();
                    break;
            }
    }
}
