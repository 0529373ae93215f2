/*
 * Explodes when a fireball-tagged collider enters its trigger: it spawns the explosion at
 * explosionpos, hides itself, plays a sound, and destroys itself after explosiontimer seconds.
 */
using UnityEngine;

public class destroyblockscript : MonoBehaviour
{
    public AudioClip explosionsound;
    public AudioSource source;
    public GameObject explosion;
    public Transform explosionpos;
    public float explosiontimer = 1.3f;
    public bool countdown = false;
    public Renderer rend;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (countdown)
        {
            explosiontimer -= Time.deltaTime;
            if(explosiontimer <= 0f)
            {
                // The delay keeps this object's AudioSource alive for the one-shot sound, because
                // destroying the object stops it.
                Destroy(gameObject);
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "fireball")
        {
            // The collider stays enabled, so a later fireball spawns another explosion and sound
            // without resetting the timer.
            GameObject explosionspawn = Instantiate(explosion, explosionpos.position, explosionpos.rotation);
            rend.enabled = false;
            explosionspawn.transform.SetParent(explosionpos);
            source.PlayOneShot(explosionsound);
            countdown = true;
        }
    }
}
