/*
 * Turns to face the player every frame. While the player is inside its trigger and not invisible,
 * it spawns a laser at laserpos.
 */
using UnityEngine;

public class sentry : MonoBehaviour
{
    public Vector3 playerpos;
    public GameObject newplayz;
    public Transform pla;
    public GameObject laser;
    public Transform laserpos;
    public bool aggro = false;
    public powerScript power;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        newplayz = GameObject.FindGameObjectWithTag("player");
        pla = newplayz.transform;
        playerpos = pla.position;
        transform.LookAt(playerpos);
        // Fetched every frame, so a newly spawned player's powerScript is the one used.
        power = newplayz.GetComponent<powerScript>();
        if (aggro && !power.isinvisible)
        {
            // Spawns one laser per frame, so the firing rate follows the frame rate.
            Instantiate(laser, laserpos.position, laserpos.rotation);

        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "player")
        {
            aggro = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if(other.tag == "player")
        {
            aggro = false;
        }
    }
}
