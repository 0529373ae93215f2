using UnityEngine;

public class laserscript : MonoBehaviour
{
    public Collider col;
    public float raventime = 5f;
    public float coltime = 1f;
    // Start is called before the first frame update
    void Start()
    {
        // Collider starts off, so the laser cannot hit for its first coltime seconds. The object
        // lives raventime seconds.
        col = GetComponent<Collider>();
        col.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
            coltime -= Time.deltaTime;
            raventime -= Time.deltaTime;
            if (coltime <= 0)
            {
                col.enabled = true;
            }
            if (raventime <= 0)
            {
                Destroy(gameObject);
            }

    }
}
