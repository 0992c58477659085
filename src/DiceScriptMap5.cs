using UnityEngine;

//For roll dice
public class DiceScriptMap5 : MonoBehaviour
{
    private static Rigidbody rb;
    public static Vector3 diceVelocity;
    public static bool CanRoll = true;
    public AudioSource AudioDice;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        //diceVelocity 
        diceVelocity = rb.velocity;

        if (Stone1Map5.GameOver == true || Stone2Map5.GameOver == true || Stone3Map5.GameOver == true || Stone4Map5.GameOver == true)
        {
            Stone1Map5.EntryCheck = false;
            Stone2Map5.EntryCheck = false;
            Stone3Map5.EntryCheck = false;
            Stone4Map5.EntryCheck = false;
        }
        else
        {
            //Get push space keyboard 
            if ((Input.GetKeyDown(KeyCode.Space) == true && TurnManager.P1 == true) || ((TurnManager.P2 == true || TurnManager.P3 == true || TurnManager.P4 == true) && CanRoll == true))
            {
                CanRoll = false;

                //Entry for move stone
                Stone1Map5.EntryCheck = true;
                Stone2Map5.EntryCheck = true;
                Stone3Map5.EntryCheck = true;
                Stone4Map5.EntryCheck = true;

                //Reset number
                DiceNumberTextScript.diceNumber = 0;

                //Dice random force
                float dirX = Random.Range(0, 500);
                float dirY = Random.Range(0, 500);
                float dirZ = Random.Range(0, 500);

                //Reposition dice
                transform.localPosition = new Vector3(-10f, 3, 10);

                //Reset rotation dice
                transform.rotation = Quaternion.identity;

                //Add Force
                rb.AddForce(transform.up * 1000);

                //Add Torque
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
