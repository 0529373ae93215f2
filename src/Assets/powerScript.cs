/*
 * Reads input every frame and applies the selected power: 1 unlocks and toggles half-transparent
 * invisibility, 2 reveals hidden blocks and shoots fireballs, and 3 carries and throws blocks.
 * Other components such as doorscript, sentry and blockscript poll its public flags. The trigger
 * handlers track the block in reach.
 */
using UnityEngine;

public class powerScript : MonoBehaviour
{
    public int power;
    public RaycastHit hit;
    public GameObject fireball;
    public Transform fireballspawn;
    public Transform pickupspot;
    public GameObject bloc;
    public AudioClip fireballsound;
    public AudioSource source;
    /// <summary>
    /// canunlock and cansee are set true once power is 1 or 2, and nothing in this component clears
    /// them.
    /// </summary>
    public bool canunlock = false;
    public bool unlock = false;
    public bool isinvisible = false;
    public bool cansee = false;
    public bool holding = false;
    public bool block = false;
    public bool throwblock = false;
    public bool touch = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("e"))
        {
            // touch is true only on the frame E goes down; chestscript and leverscript read it.
            touch = true;
        }
        else
        {
            touch = false;
        }
        if (power == 1)
        {
            
            canunlock = true;
            if (Input.GetKeyDown("e"))
            {
                unlock = true;
                
            }
            else
            {
                unlock = false;
            }
            if (Input.GetMouseButtonDown(0))
            {
                if (!isinvisible)
                {
                    isinvisible = true;
                    // The alpha of 0.5 marks the invisible state, and sentry holds fire while
                    // isinvisible is true.
                    GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, .5f);

                   
                    
                }
                else
                {
                    isinvisible = false;
                    GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 1f);
                }
                
            }

            
        }
        if(power == 2)
        {

            cansee = true;
            if (Input.GetMouseButtonDown(0))
            {
                Instantiate(fireball, fireballspawn.position, fireballspawn.rotation);
                source.PlayOneShot(fireballsound);

            }
        }
        if (power == 3)
        {
            // E picks up the block in reach when the player is empty-handed and drops it
            // otherwise. The same press also sets touch above.
            if (Input.GetKeyDown("e"))
            {
                if (!holding)
                {
                    if (block)
                    {
                        pickup();
                        holding = true;
                    }
                }
                else
                {
                    drop();
                }
            }
        }
        // This runs after the power-3 branch, so a block picked up this frame snaps to pickupspot
        // in the same frame. A left click throws the block by raising throwblock and dropping it.
        if (holding)
        {
            if (block)
            {
                bloc.transform.position = pickupspot.position;
                bloc.transform.rotation = pickupspot.rotation;
                if (Input.GetMouseButtonDown(0))
                {
                    throwblock = true;
                    drop();
                }
                
            }
        }
        
    }
    void pickup()
    {
        bloc.transform.SetParent(pickupspot);
    }
    void drop()
    {
        // bloc and block are kept, so the same block can be picked up again while it is still in
        // reach.
        bloc.transform.parent = null;
        holding = false;
    }

    void OnTriggerEnter(Collider other)
    {
        // Ignored while holding, so another block entering reach cannot replace the carried one.
        if(other.tag == "block" && !holding)
        {
            block = true;
            bloc = other.gameObject;

        }
    }
    void OnTriggerExit(Collider other)
    {
        // When a thrown block leaves reach, this clears the references and throwblock, which ends
        // blockscript's pushing.
        if (other.tag == "block" && !holding)
        {
            block = false;
            bloc = null;
            throwblock = false;
        }
    }
}
