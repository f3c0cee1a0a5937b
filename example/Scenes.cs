/*
 * Builds each scene in code, with its objects, components and field values, as
 * Application.LoadLevel's builder for a name. Find maps menu names to Menu and difficulty prefixes
 * to Level with a turn time and move mode, and any other name gets null, which LoadLevel reports
 * as not in the build. Both builders begin with Music. Level then lays out a walled grid, the
 * manager and its settings, the camera, prefab objects for the bullet, mine and four upgrades, the
 * players, spawners, trap cells and a camera zone. Make and Box are the shared helpers: Make's
 * prefab flag keeps an object out of the scene until something clones it.
 */
using System;
using System.Linq;
using UnityEngine;
using X_UniTMX.Internal;

/// <summary>
/// The scenes in the build, with their objects, components and inspector values: what Unity's editor
/// holds for Program. Application.levels asks Find for a scene by name.
/// </summary>
public static class Scenes
{
    public static Action Find(string name)
    {
        // A name must have at least one character after "Level", and all of them must be digits.
        // "Level2" and "Level12" give Menu, but "Level" alone has length 5 and fails. The
        // difficulty prefixes then set the turn time: 2 s, 1.5 s, 1 s or 0.75 s.
        if (name == "inizio" || name == "LevelSelector" || (name.Length > 5 && name.StartsWith("Level") && name.Substring(5).All(char.IsDigit)))
            return Menu;
        if (name.StartsWith("Easy"))
            return () => Level(2f, InitializationManager.moveMode.waitEndTurn);
        if (name.StartsWith("Medium"))
            return () => Level(1.5f, InitializationManager.moveMode.waitEndTurn);
        if (name.StartsWith("Hard"))
            return () => Level(1f, InitializationManager.moveMode.waitOtherMove);
        if (name.StartsWith("VeryHard"))
            return () => Level(0.75f, InitializationManager.moveMode.waitOtherMove);
        return null;
    }

    static void Menu()
    {
        Music();
        new GameObject("Menu").AddComponent<LoadLevel>();
    }

    static void Level(float turn, InitializationManager.moveMode mode)
    {
        Music();
        // The wall ring covers x 0 to 8 and y 0 to 6, which is 28 solid boxes. That leaves x 1 to
        // 7 and y 1 to 5 as the open cells.
        for (int x = 0; x <= 8; x++)
            for (int y = 0; y <= 6; y++)
                if (x == 0 || x == 8 || y == 0 || y == 6)
                    Box(Make("Wall", "Wall", x, y), false);

        InitializationManager manager = Make("Manager", "Manager", 0, 0).AddComponent<InitializationManager>();
        manager.frameToMove = 10;
        manager.playerSpeed = 1;
        manager.shootSpeed = 6;
        manager.probabilitySpawnUpgrades = 50;
        manager.maxUpgrades = 3;
        manager.initialTimeTurn = turn;
        manager.accelerateTime = 0.1f;
        manager.maxTimeScale = 2;
        manager.mode = mode;
        // Level music is a prefab, so it is outside the scene and its AudioSource only plays in a
        // clone, which Frame starts with playOnAwake. The tests look for "level music(Clone)".
        manager.musicLevel = Make("level music", "Untagged", 0, 0, true);
        manager.musicLevel.AddComponent<AudioSource>().playOnAwake = true;
        // All four arrays put keys in the same positions as the blue set: up, right, down and
        // left, then a fifth key (E, O, Y, Space).
        manager.redKeys = new[] { KeyCode.W, KeyCode.D, KeyCode.S, KeyCode.A, KeyCode.E };
        manager.greenKeys = new[] { KeyCode.I, KeyCode.L, KeyCode.K, KeyCode.J, KeyCode.O };
        manager.yellowKeys = new[] { KeyCode.T, KeyCode.H, KeyCode.G, KeyCode.F, KeyCode.Y };
        manager.blueKeys = new[] { KeyCode.UpArrow, KeyCode.RightArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.Space };

        // The camera sits at (4, 3), the middle of the 0 to 8 by 0 to 6 grid. Its MainCamera tag
        // is what lets Camera.main find it, and Timer and Pause draw their GUI from this object.
        GameObject camera = Make("Main Camera", "MainCamera", 4, 3);
        camera.AddComponent<Camera>().orthographic = true;
        camera.AddComponent<Timer>().stile = new GUIStyle();
        Pause pause = camera.AddComponent<Pause>();
        pause.guiStyle = new GUIStyle();
        pause.pauseOff = new Texture2D { name = "pauseOff" };
        pause.pauseOn = new Texture2D { name = "pauseOn" };

        GameObject bullet = Make("bullet", "Proiettile", 0, 0, true);
        bullet.AddComponent<shoot>();
        // With a 0.5 box, Overlap's test |d| * 2 < 0.5 + 1 is met only when the bullet's centre is
        // closer than 0.75 to a unit box's centre on each axis.
        Box(bullet, false).size = new Vector3(0.5f, 0.5f, 1);
        GameObject mina = Make("mine", "Mine", 0, 0, true);
        mina.AddComponent<mine>();
        mina.AddComponent<Animator>();
        Box(mina, true);
        RuntimeAnimatorController thief = new RuntimeAnimatorController { name = "thief" };
        RuntimeAnimatorController cop = new RuntimeAnimatorController { name = "cop" };
        GameObject[] players = { Make("Red", "Player", 1, 1), Make("Green", "Player", 7, 5) };
        // This works because Engine.Frame sets loadedLevelName before it calls the builder. So
        // "HardFourPlayer" adds Yellow at (1, 5) and Blue at (7, 1), opposite the first two
        // players at (1, 1) and (7, 5).
        if (Application.loadedLevelName.Contains("FourPlayer"))
            players = players.Concat(new[] { Make("Yellow", "Player", 1, 5), Make("Blue", "Player", 7, 1) }).ToArray();
        foreach (GameObject player in players)
        {
            PlayerController controller = player.AddComponent<PlayerController>();
            // Every player shares the same bullet and mine prefabs and the same two controller
            // objects.
            controller.proiettile = bullet;
            controller.minaSprite = mina;
            controller.thiefController = thief;
            controller.copController = cop;
            controller.guiStyle = new GUIStyle();
            player.AddComponent<Animator>();
            // Each player gets a solid box and a trigger box in the same place. Solid boxes
            // produce OnCollisionEnter against walls and other players, and the trigger box
            // produces trigger messages with anything it overlaps.
            Box(player, false);
            Box(player, true);
        }

        GameObject pistol = Upgrade("Pistol");
        pistol.AddComponent<upgrade>().pover = PlayerController.Poverups.pistol;
        GameObject mineUpgrade = Upgrade("Mine");
        mineUpgrade.AddComponent<upgrade>().pover = PlayerController.Poverups.mine;
        GameObject trap = Upgrade("Trappola");
        trap.AddComponent<trappola>();
        GameObject invert = Upgrade("Invert");
        invert.AddComponent<Invert>();
        // x takes the values 2, 4 and 6, so the spawners end up at (1.5, 2.5, 1), (3.5, 2.5, 1)
        // and (5.5, 2.5, 1). Their position is set here because Make only sets x and y.
        for (int x = 2; x <= 6; x += 2)
        {
            GameObject spawner = Make("Spawner", "Untagged", 0, 0);
            spawner.transform.position = new Vector3(x - 0.5f, 2.5f, 1);
            // All three spawners get the same four prefabs in the same order.
            spawner.AddComponent<SpawnManager>().item = new[] { pistol, mineUpgrade, trap, invert };
        }

        foreach (int y in new[] { 1, 5 })
        {
            // The trap cells are (4, 1) and (4, 5), the middle column of the bottom and top open
            // rows.
            GameObject cell = Make("Trap cell", "Traps", 4, y);
            cell.AddComponent<ontrap>();
            Box(cell, true);
        }
        // Unit boxes overlap only when their centres are less than 1 apart on each axis. So a
        // player entering from (2, 1) triggers this zone only on reaching (3, 1).
        GameObject zone = Make("Camera zone", "Untagged", 3, 1);
        zone.AddComponent<ChangeProjectionCamera>();
        Box(zone, true);
    }

    /// <summary>The sound players: menu music, and the button and power-up sounds with two clips each.</summary>
    static void Music()
    {
        // Every build, menu or level, runs this and adds a new spawner. The music, button and
        // power-up players are prefabs handed to that spawner, not objects in the scene.
        SpawnMusicIntro intro = new GameObject("Music spawner").AddComponent<SpawnMusicIntro>();
        intro.musicPlayer = Make("menu music", "Music", 0, 0, true);
        intro.musicPlayer.AddComponent<MenuMusic>();
        intro.musicPlayer.AddComponent<AudioSource>().playOnAwake = true;
        intro.musicButton = Sounds("button sound", "ButtonMusic");
        intro.musicPowerup = Sounds("power-up sound", "PowerupMusic");
    }

    static GameObject Sounds(string name, string tag)
    {
        // The player object, such as "button sounds", carries RandomizeSFX but no AudioSource.
        // Only its two children "button sound 1" and "button sound 2" can play, and parenting them
        // makes Clone copy them along.
        GameObject player = Make(name + "s", tag, 0, 0, true);
        player.AddComponent<RandomizeSFX>();
        for (int i = 1; i <= 2; i++)
        {
            GameObject clip = Make(name + " " + i, "Untagged", 0, 0, true);
            clip.AddComponent<AudioSource>();
            clip.transform.parent = player.transform;
        }
        return player;
    }

    static GameObject Upgrade(string name)
    {
        GameObject upgrade = Make(name, "Upgrades", 0, 0, true);
        Box(upgrade, false);
        return upgrade;
    }

    static GameObject Make(string name, string tag, float x, float y, bool prefab = false)
    {
        // The tag is set in the initializer, so even prefabs get it. z is always 0 here.
        GameObject g = new GameObject(name, prefab) { tag = tag };
        g.transform.position = new Vector3(x, y);
        return g;
    }

    static BoxCollider Box(GameObject g, bool trigger)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.isTrigger = trigger;
        return box;
    }
}
