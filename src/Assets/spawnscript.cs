/*
 * At Start, spawns one character prefab at playerspawn chosen by the checker object's playercheck
 * value: 1 gives thief, 2 mage and 3 warrior, and any other value spawns nothing.
 */
using UnityEngine;

public class spawnscript : MonoBehaviour
{
    public playercheck playercheckscript;
    public GameObject checker;
    public GameObject thief;
    public GameObject mage;
    public GameObject warrior;
    public Transform playerspawn;
    // Start is called before the first frame update
    void Start()
    {
        checker = GameObject.FindGameObjectWithTag("checker");
        playercheckscript = checker.GetComponent<playercheck>();

        // Reads the playercheck instance field, which that component copies from its static
        // herocheck in each Update, rather than herocheck itself.
        if (playercheckscript.screwyouthisisgonnawork == 1)
        {
            Instantiate(thief, playerspawn.position, playerspawn.rotation);
        }
        if (playercheckscript.screwyouthisisgonnawork == 2)
        {
            Instantiate(mage, playerspawn.position, playerspawn.rotation);
        }
        if (playercheckscript.screwyouthisisgonnawork == 3)
        {
            Instantiate(warrior, playerspawn.position, playerspawn.rotation);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
