using UnityEngine;

public class leverscript : MonoBehaviour
{
    public powerScript power;
    public GameObject player;
    public bool triggered = false;
    public bool ispulled = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("player");
        power = player.GetComponent<powerScript>();

        // Pulled on the frame e is pressed after a pickupbox has entered. Neither flag resets, so
        // the lever stays pulled.
        if (triggered && power.touch)
        {
            ispulled = true;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "pickupbox")
        {
            triggered = true;
        }
    }
}
