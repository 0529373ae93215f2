/*
 * Removes this object once all three chests, found by the tags chest1, chest2 and chest3, report
 * isopened. Each tag must match an object with a chestscript when Start runs, or the lookup
 * throws.
 */
using UnityEngine;

public class chestdoorscript : MonoBehaviour
{
    public chestscript chestscript1;
    public chestscript chestscript2;
    public chestscript chestscript3;
    public GameObject chest1;
    public GameObject chest2;
    public GameObject chest3;
    // Start is called before the first frame update
    void Start()
    {
        chest1 = GameObject.FindGameObjectWithTag("chest1");
        chest2 = GameObject.FindGameObjectWithTag("chest2");
        chest3 = GameObject.FindGameObjectWithTag("chest3");

        chestscript1 = chest1.GetComponent<chestscript>();
        chestscript2 = chest2.GetComponent<chestscript>();
        chestscript3 = chest3.GetComponent<chestscript>();
    }

    // Update is called once per frame
    void Update()
    {
        // chestscript only ever sets isopened to true, so once this check passes it stays passed.
        if(chestscript1.isopened && chestscript2.isopened && chestscript3.isopened)
        {
            Destroy(gameObject);
        }
    }
}
