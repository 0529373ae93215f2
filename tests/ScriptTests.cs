using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Opening;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the scripts do, then the branches they rest on; each builds its level afresh.
public class ScriptTests
{
    public ScriptTests()
    {
        // xUnit makes a new instance for each test, so this runs before every test; without it,
        // objects left from earlier tests would still be found by tag.
        PlayerLoop.Clear();
    }

    static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    /// <summary>
    /// Frames of 0.25 s make four frames a second, so 1 s is four frames and 5 s is twenty.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame(0.25f);
        }
    }

    static T Add<T>(string tag) where T : Component, new()
    {
        return Thing(tag).AddComponent<T>();
    }

    /// <summary>
    /// Passes the other object's Collider, which the trigger methods take; every Thing has one,
    /// including Hero and Image objects.
    /// </summary>
    static void Send(Component target, GameObject other, string message = "OnTriggerEnter")
    {
        target.gameObject.SendMessage(message, other.GetComponent<Collider>());
    }

    // The hero's pickupbox touches it and e is pressed.
    static void Use(Component target)
    {
        // A new pickupbox for each call, so each use starts from its own touch.
        Send(target, Thing("pickupbox"));
        Input.Press(KeyCode.E);
        // E is down only in the first of these two frames and stays held afterwards, because
        // nothing releases it.
        Frames(2);
    }

    static ravenScript Throw()
    {
        // Button 1 is down for this frame only. The raven returned is the first active one, so
        // after an earlier raven has gone, the newest one is found.
        Input.Click(1);
        Frames(1);
        return GameObject.FindGameObjectWithTag("raven").GetComponent<ravenScript>();
    }

    [Fact]
    public void ButtonManager_menu_buttons_load_their_scenes_and_quit()
    {
        ButtonManager buttons = Add<ButtonManager>("menu");
        bool quit = false;
        Application.quitting += () => quit = true;
        buttons.NextScene();
        Assert.Equal("TOWER", Scene);
        buttons.OptionScene();
        Assert.Equal("Controls", Scene);
        buttons.mainmenuScene();
        Assert.Equal("TitleScreen", Scene);
        buttons.QuitScene();
        Assert.True(quit);
    }

    [Fact]
    public void MoveForDuration_speeds_up_to_top_speed_along_x_or_y_and_stops_after_its_time()
    {
        MoveForDuration across = Add<MoveForDuration>("mover");
        MoveForDuration up = Add<MoveForDuration>("mover");
        foreach (MoveForDuration mover in new[] { across, up })
        {
            mover.movementLength = 2;
            mover.direction = -1;
            mover.setSpeed = 0.125f;
            mover.maxSpeed = 3;
        }
        up.isVertical = true;
        // At 4 frames a second: 2 s are 8 frames; speed grows 0.125 a 30th of a second to 3.75, then is held at 3.
        Frames(8);
        Assert.Equal(new Vector3(-5.34375f, 0, 0), across.transform.position);
        Assert.Equal(new Vector3(0, -5.34375f, 0), up.transform.position);
        Frames(1);
        Assert.Equal(new Vector3(-5.34375f, 0, 0), across.transform.position);
    }

    [Fact]
    public void OnTriggerLoadLevel_loads_its_level_while_a_collider_stays()
    {
        OnTriggerLoadLevel loader = Add<OnTriggerLoadLevel>("loader");
        loader.LevelToLoad = "puzzle3";
        Send(loader, Thing("player"), "OnTriggerStay");
        Assert.Equal("puzzle3", Scene);
    }

    [Fact]
    public void angelscript_turns_to_face_the_player()
    {
        angelscript angel = Add<angelscript>("angel");
        Thing("player", true, 3, 0, 4);
        Frames(1);
        // The player at (3, 0, 4) is 5 from the angel at the origin, so the unit forward is (0.6,
        // 0, 0.8). Vector3's tolerance absorbs the float error.
        Assert.Equal(new Vector3(0.6f, 0, 0.8f), angel.transform.forward);
    }

    [Fact]
    public void blockscript_thrown_block_flies_forward_and_up_capped_after_finding_the_warrior_late()
    {
        blockscript block = Add<blockscript>("block");
        block.gameObject.AddComponent<Rigidbody>();
        block.maxspeed = 10;
        // This frame runs the block's Start while no hero is in the level.
        Frames(1);
        powerScript warrior = Hero(3);
        warrior.pickupspot = Thing("spot").transform;
        Send(block, Thing("pickupbox"));
        Send(warrior, block.gameObject);
        Input.Press(KeyCode.E);
        Frames(1);
        Input.Click(0);
        Frames(3);
        Assert.True(block.rb.velocity.y > 0 && block.rb.velocity.z > 0);
        // The length of the velocity must round to 10 at three decimals.
        Assert.Equal(10, block.rb.velocity.magnitude, 3);
    }

    [Fact]
    public void bridgescript_is_hidden_until_the_lever_is_pulled()
    {
        Hero(1);
        leverscript lever = Add<leverscript>("lever");
        bridgescript bridge = Add<bridgescript>("bridge");
        bridge.gameObject.AddComponent<MeshRenderer>();
        Frames(1);
        Assert.False(bridge.col.enabled || bridge.rend.enabled);
        Use(lever);
        Assert.True(bridge.col.enabled && bridge.rend.enabled);
    }

    [Fact]
    public void chestdoorscript_opens_only_when_the_third_chest_is_opened()
    {
        Hero(1);
        chestscript[] chests = { Add<chestscript>("chest1"), Add<chestscript>("chest2"), Add<chestscript>("chest3") };
        GameObject door = Add<chestdoorscript>("door").gameObject;
        foreach (chestscript chest in chests)
        {
            // Checked before each opening, so the door must stay through the first two chests.
            Assert.True(InLevel(door));
            Use(chest);
        }
        Assert.False(InLevel(door));
    }

    [Fact]
    public void chestscript_and_leverscript_open_only_on_pickupbox_touch_and_e()
    {
        Hero(3);
        chestscript chest = Add<chestscript>("chest1");
        leverscript lever = Add<leverscript>("lever");
        // First E is down with nothing touched, then there is a touch while E is only held;
        // neither opens anything.
        Input.Press(KeyCode.E);
        Frames(1);
        Send(lever, Thing("pickupbox"));
        Frames(1);
        Assert.False(chest.isopened || lever.ispulled);
        // Use presses E again, which also reaches the lever, touched earlier with no exit sent.
        Use(chest);
        Assert.True(chest.isopened && lever.ispulled);
    }

    [Fact]
    public void destroyblockscript_fireball_explodes_the_block_which_goes_after_1_3_s()
    {
        destroyblockscript block = Add<destroyblockscript>("block");
        block.gameObject.AddComponent<MeshRenderer>();
        block.gameObject.AddComponent<AudioSource>();
        block.explosion = Thing("explosion", false);
        block.explosionpos = Thing("spot", true, 1, 2, 3).transform;
        block.explosionsound = new AudioClip();
        Frames(1);
        Send(block, Thing("fireball"));
        GameObject explosion = GameObject.FindGameObjectWithTag("explosion");
        Assert.Equal(block.explosionpos, explosion.transform.parent);
        Assert.Equal(block.explosionpos.position, explosion.transform.position);
        Assert.False(block.rend.enabled);
        Assert.Equal(new[] { block.explosionsound }, block.source.played);
        // Five more frames, 1.25 s after the hit, leave the block; the sixth, at 1.5 s, takes it
        // out at frame end.
        Frames(5);
        Assert.True(InLevel(block.gameObject));
        Frames(1);
        Assert.False(InLevel(block.gameObject));
    }

    [Fact]
    public void doorscript_thief_unlocks_the_touched_door()
    {
        Hero(1);
        doorscript door = Add<doorscript>("door");
        Use(door);
        Assert.False(InLevel(door.gameObject));
    }

    [Fact]
    public void doorscript_stays_for_the_mage_and_after_the_pickupbox_left()
    {
        Hero(2);
        doorscript door = Add<doorscript>("door");
        Use(door);
        Assert.True(InLevel(door.gameObject));
        PlayerLoop.Clear();
        Hero(1);
        door = Add<doorscript>("door");
        GameObject pickupbox = Thing("pickupbox");
        Send(door, pickupbox);
        // The pickupbox leaves before E is pressed, and that is what must keep the door.
        Send(door, pickupbox, "OnTriggerExit");
        Input.Press(KeyCode.E);
        Frames(2);
        Assert.True(InLevel(door.gameObject));
    }

    [Fact]
    public void invisibleblockscript_shows_only_to_the_mage()
    {
        powerScript thief = Hero(1);
        invisibleblockscript block = Add<invisibleblockscript>("block");
        block.gameObject.AddComponent<MeshRenderer>();
        Frames(1);
        Assert.False(block.col.enabled || block.rend.enabled);
        // The thief leaves the scene only at the end of the first of the next two frames, and
        // until then it comes before the mage in any search by tag.
        Object.Destroy(thief.gameObject);
        Hero(2);
        Frames(2);
        Assert.True(block.col.enabled && block.rend.enabled);
    }

    [Fact]
    public void laserscript_harms_after_1_s_and_goes_after_5_s()
    {
        laserscript laser = Add<laserscript>("laser");
        // The laser's Start and first Update run in frame one. Three updates are 0.75 s and the
        // fourth reaches 1 s; nineteen are 4.75 s and the twentieth is 5 s.
        Frames(3);
        Assert.False(laser.col.enabled);
        Frames(1);
        Assert.True(laser.col.enabled);
        Frames(15);
        Assert.True(InLevel(laser.gameObject));
        Frames(1);
        Assert.False(InLevel(laser.gameObject));
    }

    [Fact]
    public void leveltakerscript_takes_the_player_to_each_next_level_and_ignores_other_tags()
    {
        string[] levels = { "TOWER", "puzzle1", "TOWER1_5", "puzzle3", "TOWER2_5", "puzzle6", "TOWER3_5", "puzzle8", "TOWER4_5", "puzzle9", "Credits" };
        leveltakerscript exit = Add<leveltakerscript>("exit");
        GameObject player = Thing("player");
        for (int i = 0; i < levels.Length; i++)
        {
            // levelnumber counts from 1, so levels[i] belongs to levelnumber i + 1; for example, 2
            // gives puzzle1.
            exit.levelnumber = i + 1;
            Send(exit, player);
            Assert.Equal(levels[i], Scene);
        }
        exit.levelnumber = 2;
        // A raven at the exit leaves the last scene, Credits, in place.
        Send(exit, Thing("raven"));
        Assert.Equal("Credits", Scene);
    }

    [Fact]
    public void leverwallscript_and_onechestdoor_go_when_their_lever_or_chest_opens()
    {
        Hero(1);
        leverscript lever = Add<leverscript>("lever");
        chestscript chest = Add<chestscript>("chest1");
        GameObject wall = Add<leverwallscript>("wall").gameObject;
        GameObject door = Add<onechestdoor>("door").gameObject;
        Use(lever);
        Assert.False(InLevel(wall));
        Assert.True(InLevel(door));
        Use(chest);
        Assert.False(InLevel(door));
    }

    [Fact]
    public void movingParent_rides_the_platform_until_it_leaves()
    {
        movingParent rider = Add<movingParent>("player");
        GameObject platform = Thing("movingPlat", true, 1, 0, 0);
        Send(rider, platform);
        // The rider starts at the origin and the platform moves from (1, 0, 0) to (3, 1, 0), so
        // the parented rider ends at (2, 1, 0).
        platform.transform.position = new Vector3(3, 1, 0);
        Assert.Equal(platform.transform, rider.transform.parent);
        Assert.Equal(new Vector3(2, 1, 0), rider.transform.position);
        Send(rider, platform, "OnTriggerExit");
        // Unparenting keeps the world position, so moving the platform back leaves the rider at
        // (2, 1, 0).
        platform.transform.position = new Vector3(0, 0, 0);
        Assert.Null(rider.transform.parent);
        Assert.Equal(new Vector3(2, 1, 0), rider.transform.position);
    }

    [Fact]
    public void movingPlat_goes_from_point_to_point_and_wraps_to_the_first()
    {
        movingPlat mover = Add<movingPlat>("mover");
        mover.platform = Thing("movingPlat");
        mover.points = new[] { Thing("point", true, 1, 0, 0).transform, Thing("point", true, 1, 1, 0).transform };
        mover.speed = 2;
        // At speed 2 with 0.25 s frames the platform moves 0.5 a frame. Two frames reach (1, 0,
        // 0), two more reach (1, 1, 0), and the fifth heads back to the first point, ending at (1,
        // 0.5, 0).
        Frames(2);
        Assert.Equal(mover.points[0].position, mover.platform.transform.position);
        Frames(2);
        Assert.Equal(mover.points[1].position, mover.platform.transform.position);
        Frames(1);
        Assert.Equal(new Vector3(1, 0.5f, 0), mover.platform.transform.position);
    }

    [Fact]
    public void playerRavenScript_carries_the_raven_goes_back_to_respawn_and_throws_the_raven()
    {
        playerRavenScript keeper = Tower();
        Frames(1);
        Assert.Equal(keeper.transform, GameObject.FindGameObjectWithTag("Untagged").transform.parent);
        foreach (string tag in new[] { "deathfloor", "laser" })
        {
            // Each hazard is tried from the same far spot, so the assertion shows a move back to
            // the respawn object.
            keeper.transform.position = new Vector3(4, -9, 2);
            Send(keeper, Thing(tag));
            Assert.Equal(keeper.resp.transform.position, keeper.transform.position);
        }
        Assert.NotNull(Throw());
        Assert.NotNull(GameObject.FindGameObjectWithTag("respawner"));
        Assert.False(InLevel(keeper.gameObject));
    }

    [Fact]
    public void playercheck_remembers_the_hero_and_spawnscript_spawns_it_at_playerspawn()
    {
        powerScript warrior = Hero(3);
        playercheck check = Add<playercheck>("checker");
        Frames(1);
        // herocheck is read through the type, so it is static and PlayerLoop.Clear does not reset
        // it.
        Assert.Equal(3, playercheck.herocheck);
        Assert.Equal(3, check.screwyouthisisgonnawork);
        // The warrior stays until the end of the next frame, in which the spawner's Start runs.
        // After that frame the spawned hero is the only active player, since the three hero
        // prefabs are inactive.
        Object.Destroy(warrior.gameObject);
        spawnscript spawner = Add<spawnscript>("spawner");
        spawner.thief = Hero(1, false).gameObject;
        spawner.mage = Hero(2, false).gameObject;
        spawner.warrior = Hero(3, false).gameObject;
        spawner.playerspawn = Thing("spawn", true, 4, 0, 0).transform;
        Frames(1);
        powerScript hero = GameObject.FindGameObjectWithTag("player").GetComponent<powerScript>();
        Assert.Equal(3, hero.power);
        Assert.Equal(spawner.playerspawn.position, hero.transform.position);
    }

    [Fact]
    public void playerimagescript_raven_hit_brings_the_player_even_with_none_in_the_level()
    {
        // The hero prefab is inactive, so no player is in the level before the hit.
        GameObject image = Image(Hero(1, false).gameObject, true, 0, 0, 0);
        playerimagescript script = image.GetComponent<playerimagescript>();
        script.playerspawn = Thing("spawn", true, 2, 0, 0).transform;
        Send(script, Thing("raven"));
        Frames(1);
        GameObject player = GameObject.FindGameObjectWithTag("player");
        Assert.Equal(1, player.GetComponent<powerScript>().power);
        Assert.Equal(new Vector3(2, 0, 0), player.transform.position);
        Assert.Equal(new Vector3(1, 0, 0), image.transform.forward);
        Assert.False(InLevel(image));
    }

    [Fact]
    public void powerScript_thief_unlocks_on_e_and_turns_invisible_and_back()
    {
        powerScript thief = Hero(1);
        Material look = thief.GetComponent<MeshRenderer>().material;
        Input.Press(KeyCode.E);
        // One frame of E down sets all three flags. The next frame, with E only held, clears touch
        // and unlock but leaves canunlock.
        Frames(1);
        Assert.True(thief.touch && thief.canunlock && thief.unlock);
        Frames(1);
        Assert.False(thief.touch || thief.unlock);
        Input.Click(0);
        Frames(1);
        Assert.True(thief.isinvisible);
        Assert.Equal(0.5f, look.color.a);
        Input.Click(0);
        Frames(1);
        Assert.False(thief.isinvisible);
        Assert.Equal(1f, look.color.a);
    }

    [Fact]
    public void powerScript_mage_sees_hidden_blocks_and_casts_a_fireball_with_its_sound()
    {
        powerScript mage = Hero(2);
        mage.fireball = Thing("fireball", false);
        mage.fireballspawn = Thing("hand", true, 0, 1, 1).transform;
        mage.source = mage.gameObject.AddComponent<AudioSource>();
        mage.fireballsound = new AudioClip();
        Input.Click(0);
        Frames(1);
        Assert.True(mage.cansee);
        Assert.Equal(mage.fireballspawn.position, GameObject.FindGameObjectWithTag("fireball").transform.position);
        Assert.Equal(new[] { mage.fireballsound }, mage.source.played);
    }

    [Fact]
    public void powerScript_warrior_picks_up_only_a_touched_block_and_drops_it()
    {
        powerScript warrior = Hero(3);
        warrior.pickupspot = Thing("spot", true, 0, 2, 1).transform;
        GameObject block = Thing("block", true, 3, 0, 0);
        Input.Press(KeyCode.E);
        // E with no touched block picks up nothing.
        Frames(1);
        Assert.False(warrior.holding);
        Send(warrior, block);
        Input.Press(KeyCode.E);
        Frames(1);
        Assert.True(warrior.holding);
        Assert.Equal(warrior.pickupspot, block.transform.parent);
        Assert.Equal(warrior.pickupspot.position, block.transform.position);
        Input.Press(KeyCode.E);
        Frames(1);
        Assert.False(warrior.holding);
        Assert.Null(block.transform.parent);
        // Held, the block stays the one carried, while another block passes and after it leaves the trigger.
        Input.Press(KeyCode.E);
        // Picks the block up again; its trigger was never exited, so it still counts as touched.
        Frames(1);
        GameObject passed = Thing("block", true, 5, 0, 0);
        Send(warrior, passed);
        Send(warrior, passed, "OnTriggerExit");
        Send(warrior, block, "OnTriggerExit");
        Frames(1);
        // Another block is touched and left while one is held, so the passed block must stay at
        // (5, 0, 0).
        Assert.Equal(new Vector3(5, 0, 0), passed.transform.position);
        Input.Press(KeyCode.E);
        Frames(1);
        Assert.False(warrior.holding);
        Assert.Null(block.transform.parent);
    }

    [Fact]
    public void ravenScript_flies_forward_capped_and_times_out_after_5_s_bringing_the_keeper_back()
    {
        playerRavenScript keeper = Tower();
        Frames(1);
        ravenScript raven = Throw();
        // The raven made in the throw frame runs Start after that frame's updates, so its first
        // Update comes a frame later. Nineteen updates are 4.75 s and it is still in the level;
        // the twentieth, at 5 s, times it out.
        Frames(10);
        Assert.Equal(new Vector3(0, 0, raven.maxspeed), raven.rb.velocity);
        Assert.Equal(new[] { raven.flapsound }, raven.GetComponent<AudioSource>().played);
        Frames(9);
        Assert.True(InLevel(raven.gameObject));
        Frames(1);
        Assert.True(raven.raventimeout);
        Assert.False(InLevel(raven.gameObject));
        Assert.Null(GameObject.FindGameObjectWithTag("respawner"));
        Assert.Equal(keeper.resp.transform.position, GameObject.FindGameObjectWithTag("player").transform.position);
    }

    [Fact]
    public void ravenScript_wall_and_ground_time_out_and_an_image_hit_leaves_an_image_at_respawn()
    {
        playerRavenScript keeper = Tower();
        Frames(1);
        foreach (string tag in new[] { "wall", "ground", "playerimage" })
        {
            ravenScript raven = Throw();
            Send(raven, Thing(tag));
            Frames(1);
            Assert.Equal(tag != "playerimage", raven.raventimeout);
            Assert.Equal(tag == "playerimage", raven.ravenhit);
            Assert.False(InLevel(raven.gameObject));
        }
        Assert.Null(GameObject.FindGameObjectWithTag("respawner"));
        // New objects go to the end of the scene list, so Last is the image left by the
        // playerimage hit.
        Assert.Equal(keeper.resp.transform.position, GameObject.FindGameObjectsWithTag("playerimage").Last().transform.position);
    }

    [Fact]
    public void ravenanimationscript_runs_while_a_key_is_held_with_one_flap_a_hold()
    {
        ravenanimationscript raven = Add<ravenanimationscript>("raven");
        Animator animator = raven.gameObject.AddComponent<Animator>();
        AudioSource source = raven.gameObject.AddComponent<AudioSource>();
        Input.Press(KeyCode.W);
        // W is held for all three frames but down only in the first; just one clip may play across
        // them.
        Frames(3);
        Assert.True(animator.GetBool("isrunning"));
        Assert.Single(source.played);
        Input.Release(KeyCode.W);
        Frames(1);
        Assert.False(animator.GetBool("isrunning"));
        Input.Press(KeyCode.Space);
        Frames(1);
        Assert.Equal(2, source.played.Count);
    }

    [Fact]
    public void sentry_fires_every_frame_at_a_visible_player_in_range_only()
    {
        powerScript thief = Hero(1);
        thief.transform.position = new Vector3(0, 0, -2);
        sentry gun = Add<sentry>("sentry");
        gun.laser = Thing("laser", false);
        gun.laserpos = gun.transform;
        Frames(1);
        // The thief at (0, 0, -2) from the sentry at the origin gives the forward (0, 0, -1).
        Assert.Equal(new Vector3(0, 0, -1), gun.transform.forward);
        Send(gun, thief.gameObject);
        Frames(3);
        // The laser prefab has no laserscript, so the copies never leave and the count only grows,
        // here one per frame.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("laser").Length);
        // The thief turns invisible in range, leaves, comes back invisible, turns visible, leaves.
        Input.Click(0);
        Frames(2);
        Send(gun, thief.gameObject, "OnTriggerExit");
        Send(gun, thief.gameObject);
        Frames(2);
        // Invisible in range, and after leaving and coming back invisible, the thief draws no
        // fire, so the count stays 3.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("laser").Length);
        Input.Click(0);
        Frames(1);
        // Visible again in range, the thief draws one laser in one frame.
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("laser").Length);
        Send(gun, thief.gameObject, "OnTriggerExit");
        Frames(1);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("laser").Length);
    }
}
