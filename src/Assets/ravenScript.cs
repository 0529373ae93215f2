/*
 * Flies the raven forward with a capped speed after playing a flap sound at Start. It sets
 * raventimeout when raventime runs out or it hits a wall or the ground, and sets ravenhit when it
 * hits a playerimage. In each case it then destroys itself.
 */
using UnityEngine;

public class ravenScript : MonoBehaviour
{
    public playerRavenScript playerscript;
    public GameObject player;
    public bool raventimeout = false;
    public Rigidbody rb;
    public float ravenSpeed = 100f;
    public float maxspeed = 100f;
    public float raventime = 5f;
    public AudioClip flapsound;
    AudioSource source;
    public bool ravenhit = false;

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody>();
        player = GameObject.FindGameObjectWithTag("player");
        playerscript = player.GetComponent<playerRavenScript>();
        source.PlayOneShot(flapsound);
    }

    // Update is called once per frame
    void Update()
    {
        // Force is added every frame, so speed keeps growing until the check below holds it at
        // maxspeed.
        rb.AddForce(transform.forward * ravenSpeed);
        
        if (rb.velocity.magnitude > maxspeed)
        {

            rb.velocity = rb.velocity.normalized * maxspeed;
        }
        raventime -= Time.deltaTime;

        if(raventime <= 0)
        {
            // The flags are plain fields, so raventimeoutscript can still read them through its
            // reference after this Destroy.
            raventimeout = true;
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "playerimage")
        {
            ravenhit = true;
            Destroy(gameObject);
        }
        if (other.tag == "wall")
        {
            raventimeout = true;
            Destroy(gameObject);
        }
        if (other.tag == "ground")
        {
            raventimeout = true;
            Destroy(gameObject);
        }
    }
}
