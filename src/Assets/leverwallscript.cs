using UnityEngine;

public class leverwallscript : MonoBehaviour
{
    public leverscript lever;
    public GameObject levers;
    // Start is called before the first frame update
    void Start()
    {
        levers = GameObject.FindGameObjectWithTag("lever");
        lever = levers.GetComponent<leverscript>();
    }

    // Update is called once per frame
    void Update()
    {
        // Removed once the first object tagged lever reports pulled.
        if (lever.ispulled)
        {
            Destroy(gameObject);
        }
    }
}
