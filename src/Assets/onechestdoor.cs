using UnityEngine;

public class onechestdoor : MonoBehaviour
{
    public chestscript chestscript1;
    public GameObject chest1;
    // Start is called before the first frame update
    void Start()
    {
        chest1 = GameObject.FindGameObjectWithTag("chest1");
        chestscript1 = chest1.GetComponent<chestscript>();
    }

    // Update is called once per frame
    void Update()
    {
        // Removed once the object tagged chest1 reports opened; that flag never resets.
        if (chestscript1.isopened)
        {
            Destroy(gameObject);
        }
    }
}
