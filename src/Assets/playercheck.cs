using UnityEngine;

public class playercheck : MonoBehaviour
{
    /// <summary>
    /// Static, so the value outlives this instance.
    /// </summary>
    public static int herocheck;
    public powerScript power;
    public GameObject player;
    public int screwyouthisisgonnawork;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("player");
        power = player.GetComponent<powerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame. spawnscript reads the instance field, not the static one.
        herocheck = power.power;
        screwyouthisisgonnawork = herocheck;
    }
}
