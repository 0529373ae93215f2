/*
 * Throws this block forward and up, with a capped speed, once the player's powerScript raises
 * throwblock. Start caches that powerScript, and touching a pickupbox refreshes it.
 */
using UnityEngine;

public class blockscript : MonoBehaviour
{
    public powerScript power;
    public GameObject player;
    public bool thrown = false;
    public Rigidbody rb;
    public float ravenSpeed = 100f;
    public float maxspeed = 100f;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        player = GameObject.FindGameObjectWithTag("player");
        power = player.GetComponent<powerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each blockscript reads the player's flag rather than one tied to the held block.
        // throwblock stays true until powerScript's trigger exit clears it, so force is added
        // every frame until then, not once.
        if (power.throwblock)
        {
            thrown = true;
            if (thrown)
            {
                rb.AddForce(transform.forward * ravenSpeed);
                rb.AddForce(transform.up * ravenSpeed);
                if(rb.velocity.magnitude > maxspeed)
                {
                    // Rescales the velocity to maxspeed while keeping its direction.
                    rb.velocity = rb.velocity.normalized * maxspeed;
                }
                thrown = false;
            }
        }
        
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "pickupbox")
        {
            player = GameObject.FindGameObjectWithTag("player");
            power = player.GetComponent<powerScript>();
        }
        
    }
}
