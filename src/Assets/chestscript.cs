using UnityEngine;

public class chestscript : MonoBehaviour
{
    public powerScript power;
    public GameObject player;
    public bool triggered = false;
    public bool isopened = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("player");
        power = player.GetComponent<powerScript>();

        // Opens on the frame e is pressed after a pickupbox has entered. triggered is never
        // cleared, so leaving does not undo it.
        if(triggered && power.touch)
        {
            isopened = true;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "pickupbox")
        {
            triggered = true;
        }
    }
}
