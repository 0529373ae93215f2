/*
 * Watches the raven found by tag at Start. If it times out, this spawns the player prefab at
 * respawn; if it hits a player image, it spawns playerimage there. In either case this object then
 * destroys itself.
 */
using UnityEngine;

public class raventimeoutscript : MonoBehaviour
{
    public ravenScript ravenscript;
    public GameObject raven;
    public GameObject player;
    public Transform respawn;
    public GameObject playerimage;
    public bool cansee;
    // Start is called before the first frame update
    void Start()
    {
        // An object tagged raven with a ravenScript must exist when Start runs.
        raven = GameObject.FindGameObjectWithTag("raven");
        ravenscript = raven.GetComponent<ravenScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (ravenscript.raventimeout)
        {
            Instantiate(player, respawn.position, respawn.rotation);
            Destroy(gameObject);
        }

        if(ravenscript.ravenhit)
        {
            Instantiate(playerimage, respawn.position, respawn.rotation);
            Destroy(gameObject);
        }
    }
}
