/*
 * Rolls the die and shares its velocity. Each frame the rigidbody velocity is copied into the
 * static diceVelocity, which the check zone reads. A roll resets the die above the board, launches
 * it with random torque and rearms every stone's EntryCheck. Once any stone reports GameOver,
 * rolls stop and the flags are held false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DiceScriptMap4 : MonoBehaviour
{
    private static Rigidbody rb;
    public static Vector3 diceVelocity;
    public AudioSource AudioDice;
    public static bool CanRoll = true;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        diceVelocity = rb.velocity;
        if(Stone1Map4.GameOver || Stone2Map4.GameOver || Stone3Map4.GameOver || Stone4Map4.GameOver)
        {
            Stone1Map4.EntryCheck = false;
            Stone2Map4.EntryCheck = false;
            Stone3Map4.EntryCheck = false;
            Stone4Map4.EntryCheck = false;
            return;
        }

        // && binds tighter than ||. P1 rolls on a Space press whatever CanRoll is, while P2 to P4
        // roll on their own as soon as CanRoll is true.
        if (Input.GetKeyDown(KeyCode.Space)&&TurnManager.P1 ||
            (TurnManager.P2 || TurnManager.P3 || TurnManager.P4) && CanRoll)
        {
            CanRoll = false;
            Stone1Map4.EntryCheck = true;
            Stone2Map4.EntryCheck = true;
            Stone3Map4.EntryCheck = true;
            Stone4Map4.EntryCheck = true;
            // Zeroing the number makes stones wait until the check zone reads the die again after
            // it settles.
            DiceNumberTextScript.diceNumber = 0;
            // The integer overload is chosen, so each torque component is a whole number from 0 to
            // 499.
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
        if(collision.gameObject.tag == "PlaceDiceSound")
        {
            AudioDice.Play();
        }
    }
}
