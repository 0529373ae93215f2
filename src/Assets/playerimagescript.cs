/*
 * Turns to face the current player-tagged object every frame. When a raven-tagged collider enters
 * its trigger, the next Update spawns the player prefab at playerspawn and destroys this object.
 */
using UnityEngine;

public class playerimagescript : MonoBehaviour
{
    public GameObject player;
    public Transform playerspawn;
    public bool spawnplayer = false;
    public int playerimage;
    public Vector3 playerpos;
    public GameObject newplayz;
    public Transform pla;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(spawnplayer)
        {
            Instantiate(player, playerspawn.position, playerspawn.rotation);
            // Destroy takes effect at the end of the frame, so the lookups below still run this
            // frame.
            Destroy(gameObject);
            print("spawned");
        }
        newplayz = GameObject.FindGameObjectWithTag("player");
        pla = newplayz.transform;
        playerpos = pla.position;
        transform.LookAt(playerpos);
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "raven")
        {
            spawnplayer = true;
            print("touched");
        }
    }
}
