/*
 * Loads a scene chosen by levelnumber when a player-tagged collider enters the trigger. Values 1
 * to 11 each map to one scene, and any other value loads nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class leveltakerscript : MonoBehaviour
{
    public float levelnumber;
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


        if (other.tag == "player")
        {
            // levelnumber is a float compared with ==, so it must hold an exact whole number. Odd
            // values 1 to 9 load TOWER scenes and even values load puzzle scenes. Numbers and
            // scene suffixes differ: for example, 2 loads puzzle1 and 4 loads puzzle3.
            if (levelnumber == 1)
            {
                SceneManager.LoadScene("TOWER");
            }

            if (levelnumber == 2)
            {
                SceneManager.LoadScene("puzzle1");
            }

            if (levelnumber == 3)
            {
                SceneManager.LoadScene("TOWER1_5");
            }

            if (levelnumber == 4)
            {
                SceneManager.LoadScene("puzzle3");
            }

            if (levelnumber == 5)
            {
                SceneManager.LoadScene("TOWER2_5");
            }

            if (levelnumber == 6)
            {
                SceneManager.LoadScene("puzzle6");
            }

            if (levelnumber == 7)
            {
                SceneManager.LoadScene("TOWER3_5");
            }

            if (levelnumber == 8)
            {
                SceneManager.LoadScene("puzzle8");
            }

            if (levelnumber == 9)
            {
                SceneManager.LoadScene("TOWER4_5");
            }

            if (levelnumber == 10)
            {
                SceneManager.LoadScene("puzzle9");
            }

            if (levelnumber == 11)
            {
                // 11 ends the chain at the Credits scene.
                SceneManager.LoadScene("Credits");
            }


        }



    }
}
