/*
 * Drives the raven's run animation and flap sound from the movement keys: isrunning is true while
 * any of W, A, S, D or Space is held.
 */
using UnityEngine;

public class ravenanimationscript : MonoBehaviour
{
    Animator anim;
    public bool isrunning = false;
    public AudioClip flapsound;
    public bool soundplayed = false;
    AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.Space))
        {
            isrunning = true;
            // soundplayed limits the flap to one per continuous hold, and releasing all keys
            // re-arms it.
            if (!soundplayed)
            {
                source.PlayOneShot(flapsound);
                soundplayed = true;
            }
        }
        else
        {
            isrunning = false;
            soundplayed = false;
        }
        if (isrunning)
        {
            anim.SetTrigger("isrunning");
        }
        else
        {
            // Resetting the trigger while idle clears an unconsumed trigger, so the run animation
            // does not start after movement stops.
            anim.ResetTrigger("isrunning");
        }
    }
}
