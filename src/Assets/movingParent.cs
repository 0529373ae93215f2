using UnityEngine;

public class movingParent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "movingPlat")
        {
            // Parenting to the platform makes this object ride along with it. Exit returns it to
            // the scene root.
            transform.parent = other.transform;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "movingPlat")
        {
            transform.parent = null;
        }
    }
}
