using UnityEngine;

public class invisibleblockscript : MonoBehaviour
{
    public powerScript power;
    public GameObject player;
    public Collider col;
    public Renderer rend;
    // Start is called before the first frame update
    void Start()
    {
        col = GetComponent<Collider>();
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("player");
        power = player.GetComponent<powerScript>();
        // Solid and visible only while the player's cansee flag is true. powerScript sets it for
        // power 2 and never clears it.
        if (power.cansee)
        {
            col.enabled = true;
            rend.enabled = true;
        }
        else
        {
            rend.enabled = false;
            col.enabled = false;
        }
    }
}
