using UnityEngine;

public class bridgescript : MonoBehaviour
{
    public leverscript lever;
    public GameObject levers;
    public Renderer rend;
    public Collider col;
    // Start is called before the first frame update
    void Start()
    {
        levers = GameObject.FindGameObjectWithTag("lever");
        lever = levers.GetComponent<leverscript>();
        col = GetComponent<Collider>();
        rend = GetComponent<Renderer>();
        // Hidden and not solid until the first object tagged lever is pulled.
        col.enabled = false;
        rend.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Never hides again once shown, since ispulled is never reset in leverscript.
        if (lever.ispulled)
        {
            col.enabled = true;
            rend.enabled = true;
        }
    }
}
