using UnityEngine;

public class angelscript : MonoBehaviour
{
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
        // Looks the player up by tag every frame, so a newly spawned player instance is followed.
        newplayz = GameObject.FindGameObjectWithTag("player");
        pla = newplayz.transform;
        playerpos = pla.position;
        transform.LookAt(playerpos);
    }
}
