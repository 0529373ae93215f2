using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: plays the engine's part with the stand-in, as a scene would, and runs the opening of the game.
// Every object is a blank placeholder: no art.
public static class Opening
{
    public static void Main()
    {
        new GameObject("menu").AddComponent<ButtonManager>().NextScene();
        Console.WriteLine("1. Play on the title screen: the active scene is " + SceneManager.GetActiveScene().name);

        GameObject thiefPrefab = Hero(1, false).gameObject;
        GameObject image = Image(thiefPrefab, true, 0, 1, 10);
        playerRavenScript keeper = Tower();
        // The first frame runs Start on the new behaviours. The click comes after it and is
        // cleared at the end of the next frame, so only one frame sees button 1 down.
        PlayerLoop.Frame(0.1f);
        Input.Click(1);
        PlayerLoop.Frame(0.1f);
        // Start for an object made during an Update runs after that frame's updates, so its first
        // Update is in this third frame.
        PlayerLoop.Frame(0.1f);
        // The raven prefab is inactive, so only a raven made during these frames can be found;
        // with none, this line throws.
        ravenScript raven = GameObject.FindGameObjectWithTag("raven").GetComponent<ravenScript>();
        Console.WriteLine($"2. Right click in TOWER: the keeper is {Where(keeper.gameObject)}, the raven flies at {raven.transform.position} with velocity {raven.rb.velocity}, the respawner waits: {Where(GameObject.FindGameObjectWithTag("respawner"))}");

        // There is no physics here, so each side of the contact is told by hand; SendMessage
        // reaches only the behaviours of its own object.
        raven.gameObject.SendMessage("OnTriggerEnter", image.GetComponent<Collider>());
        image.SendMessage("OnTriggerEnter", raven.GetComponent<Collider>());
        PlayerLoop.Frame(0.1f);
        GameObject thief = GameObject.FindGameObjectWithTag("player");
        Console.WriteLine($"3. The raven reaches the thief's image at {image.transform.position}: the image is {Where(image)}, {thief.name} with power {thief.GetComponent<powerScript>().power} stands at {thief.transform.position}");

        GameObject exit = Thing("exit", true, 0, 1, 20);
        exit.AddComponent<leveltakerscript>().levelnumber = 2;
        thief.transform.position = exit.transform.position;
        exit.SendMessage("OnTriggerEnter", thief.GetComponent<Collider>());
        Console.WriteLine("4. The thief walks into the level exit: the active scene is " + SceneManager.GetActiveScene().name);
    }

    static string Where(GameObject thing)
    {
        return thing != null && InLevel(thing) ? "in the level" : "gone";
    }

    public static bool InLevel(GameObject thing)
    {
        // True only while the object is active and still in the scene list. Destroy removes it at
        // the end of the frame, and SetActive(false) hides it at once.
        return GameObject.FindGameObjectsWithTag(thing.tag).Contains(thing);
    }

    // A blank placeholder with a collider; an inactive one is a prefab.
    public static GameObject Thing(string tag, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        GameObject thing = new GameObject(tag);
        thing.tag = tag;
        // The collider lets Send and SendMessage pass this object as the other side of a trigger.
        thing.AddComponent<Collider>();
        thing.transform.position = new Vector3(x, y, z);
        thing.SetActive(active);
        return thing;
    }

    // A hero of the puzzle levels: 1 thief, 2 mage, 3 warrior.
    public static powerScript Hero(int power, bool active = true)
    {
        GameObject hero = Thing("player", active);
        hero.AddComponent<MeshRenderer>();
        powerScript powers = hero.AddComponent<powerScript>();
        powers.power = power;
        return powers;
    }

    // A player image that brings the given player prefab where it stands.
    public static GameObject Image(GameObject player, bool active, float x, float y, float z)
    {
        GameObject image = Thing("playerimage", active, x, y, z);
        playerimagescript script = image.AddComponent<playerimagescript>();
        script.player = player;
        // The image's own transform, so the player is brought to where the image stands.
        script.playerspawn = image.transform;
        return image;
    }

    // The TOWER level: a "respawn" point and the raven-keeper placed on it from its prefab.
    public static playerRavenScript Tower()
    {
        GameObject respawn = Thing("respawn", true, 0, 1, 0);
        GameObject keeper = Thing("player", false);
        playerRavenScript keeperScript = keeper.AddComponent<playerRavenScript>();
        keeperScript.raven = Thing("Untagged", false);
        // These all name the prefab's own transform. Instantiate redirects such fields, so on the
        // returned keeper they name the clone's transform.
        keeperScript.ravenloc = keeperScript.ravenshoot = keeperScript.respawnerpos = keeper.transform;
        keeperScript.ravenshooted = Thing("raven", false);
        keeperScript.ravenshooted.AddComponent<Rigidbody>();
        keeperScript.ravenshooted.AddComponent<AudioSource>();
        keeperScript.ravenshooted.AddComponent<ravenScript>().flapsound = new AudioClip();
        keeperScript.respawner = Thing("respawner", false);
        raventimeoutscript timeout = keeperScript.respawner.AddComponent<raventimeoutscript>();
        // This field lives on the respawner, not on the keeper, so Instantiate leaves it pointing
        // at the inactive prefab.
        timeout.player = keeper;
        timeout.respawn = respawn.transform;
        timeout.playerimage = Image(keeper, false, 0, 0, 0);
        // The clone is active and placed at (0, 1, 0). Its raven, thrown-raven and respawner
        // fields still name the prefab's inactive objects.
        return GameObject.Instantiate(keeper, respawn.transform.position, Quaternion.identity).GetComponent<playerRavenScript>();
    }
}
