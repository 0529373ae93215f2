/*
 * Removes this door when a pickupbox-tagged collider is inside its trigger and the player unlocks.
 * hastouched follows enter and exit events, and Update refetches the player's powerScript every
 * frame.
 */
using UnityEngine;

public class doorscript : MonoBehaviour
{
    public powerScript power;
    public GameObject player;
    public bool hastouched = false;
    public bool unlocked = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("player");
        power = player.GetComponent<powerScript>();
        // unlock is true only on the frame E is pressed under power 1, and power 1 is also what
        // sets canunlock.
        if (hastouched && power.canunlock && power.unlock)
        {
            unlocked = true;
        }
        if (unlocked)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        
        if (other.tag == "pickupbox")
        {
            hastouched = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "pickupbox")
        {
            hastouched = false;
        }
    }
}
