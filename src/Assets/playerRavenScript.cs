/*
 * Start spawns the raven model as a child and finds the respawn point. A right click spawns
 * ravenshooted and respawner at their marker transforms and removes this player. Touching
 * deathfloor or laser teleports the player to the respawn point.
 */
using UnityEngine;

public class playerRavenScript : MonoBehaviour
{
    public ravenScript ravenscript;
    public GameObject raven;
    public Transform ravenloc;
    public Transform ravenshoot;
    public GameObject ravenshooted;
    public Transform playerloc;
    public GameObject respawner;
    public Transform respawnerpos;
    public GameObject resp;
    // Start is called before the first frame update
    void Start()
    {
        GameObject ravenspawn = Instantiate(raven, ravenloc.position, ravenloc.rotation);
        ravenspawn.transform.parent = gameObject.transform;
        // Looked up only once, so an object tagged respawn must exist when Start runs.
        resp = GameObject.FindGameObjectWithTag("respawn");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            Instantiate(ravenshooted, ravenshoot.position, ravenshoot.rotation);
            Instantiate(respawner, respawnerpos.position, respawnerpos.rotation);
            // Both Instantiate calls come before the Destroy, so both markers are still read while
            // this object exists.
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "deathfloor")
        {
            transform.position = resp.transform.position;
        }
        if (other.tag == "laser")
        {
            transform.position = resp.transform.position;
        }
    }
}
