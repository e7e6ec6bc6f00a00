// The host's part: builds the two scenes that the game loads by name, as the engine's scene files would.
// Art is left out: every screen, message and effect is a blank placeholder object.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // The menu is only the shared managers with state MENU; the mission adds the world to
        // them.
        Engine.AddScene("main menui", () => Common(GameManager.MainStates.MENU));
        Engine.AddScene("myScene", Mission);
    }

    /// <summary>
    /// The parent is set before the position, so position is a world point. Under a parent at
    /// (0,0,10), At(0,1,0) stores localPosition (0,1,-10).
    /// </summary>
    static GameObject Make(string name, Vector3 position, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.position = position;
        return o;
    }

    static Vector3 At(float x, float y, float z) { return new Vector3(x, y, z); }

    /// <summary>
    /// Runs inside Engine.Load, so no Awake runs until the whole scene is built and every field
    /// below is set.
    /// </summary>
    static void Common(GameManager.MainStates state)
    {
        new GameObject("GameManager").AddComponent<GameManager>().mainstate = state;
        new GameObject("ScoreManager").AddComponent<ScoreManager>();
        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        // Fourteen sources cover indexes 0 to 13, the highest index named in SoundManager's
        // comment.
        sound.s1 = new AudioSource[14];
        for (int i = 0; i < sound.s1.Length; i++) sound.s1[i] = new GameObject("Sound" + i).AddComponent<AudioSource>();
        var gui = new GameObject("GUIManager").AddComponent<GUIManager>();
        // Panels and messages start hidden; buy buttons and lock marks are shown.
        foreach (FieldInfo f in typeof(GUIManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Each public GameObject or Text field of GUIManager gets a new object named after the
            // field, and Show reports it by that name. Fields of other types stay unset.
            if (f.FieldType == typeof(GameObject))
            {
                var o = new GameObject(f.Name);
                o.SetActive(f.Name.StartsWith("buy") || f.Name.EndsWith("Lock") || f.Name == "healthSlider");
                f.SetValue(gui, o);
            }
            else if (f.FieldType == typeof(Text)) f.SetValue(gui, new GameObject(f.Name).AddComponent<Text>());
        }
        // Starts at 100, the same as BarrierHealth's energy, which BarrierEnergy writes here. As a
        // child of gameHUDObj, it counts as shown only while the HUD is.
        gui.healthSlider.AddComponent<Slider>().value = 100f;
        gui.healthSlider.transform.parent = gui.gameHUDObj.transform;
    }

    static void Mission()
    {
        Common(GameManager.MainStates.MISSION);

        // The camera and the gun share the player's object. GunHanddle's Awake finds the Camera
        // there and, once this method is done, picks guns[PlayerPrefs "CurrentGun"].
        var player = Make("Player", At(0, 0, 0));
        Camera camera = player.AddComponent<Camera>();
        GunHanddle gun = player.AddComponent<GunHanddle>();
        // Index 0 to 3 in store order: clips of 5, 10, 20 and 30 rounds, with 3 to 6 spare
        // magazines.
        gun.guns = new[] { Gun(5, 3), Gun(10, 4), Gun(20, 5), Gun(30, 6) };
        var zoom = new GameObject("ZoomManager").AddComponent<zoommanager>();
        zoom.scrollbar = new GameObject("ZoomSlider");
        zoom.Slider = zoom.scrollbar.AddComponent<Scrollbar>();
        zoom.player = player;
        zoom.my = camera;
        zoom.ZBTN = new GameObject("ZBTN");

        // The barrier stands ten units ahead of the player on z.
        var barrier = Make("Barrier", At(0, 0, 10));
        barrier.AddComponent<BarrierHealth>();
        Trigger(barrier, 2.5f);

        // Five paths from the far field to the barrier; the outer two pass the soldiers.
        var paths = new GameObject[5][];
        for (int i = 0; i < 5; i++)
        {
            // x is -16, -8, 0, 8 or 16. The paths start 8 apart at z 50, halve to 4 apart at z 30,
            // and end 1 apart at z 11, one unit short of the barrier.
            float x = (i - 2) * 8f;
            paths[i] = new[] { Make("Path" + i + "a", At(x, 0, 50)), Make("Path" + i + "b", At(x / 2, 0, 30)), Make("Path" + i + "c", At(i - 2, 0, 11)) };
        }
        // The triggers sit at (±8, 0, 30), the middle points of paths 0 and 4, since x/2 there is
        // ±8.
        Trigger(Make("AttackTriggerLeft", At(-8, 0, 30)), 2f).AddComponent<ZombiesAttackTrigger>();
        Trigger(Make("AttackTriggerRight", At(8, 0, 30)), 2f).AddComponent<ZombiesAttackTrigger>();

        var zombies = Make("ZombiesGenerator", At(0, 0, 70)).AddComponent<ZombiesGenerator>();
        zombies.Timestep = 1f;
        // The named zombies drain faster, so they start with more energy.
        GameObject z1 = Zombie("Zombie1", 150f, paths), z4 = Zombie("Zombie4", 600f, paths), z6 = Zombie("Zombie6", 600f, paths);
        GameObject z10 = Zombie("Zombie10", 1000f, paths), z11 = Zombie("Zombie11", 2000f, paths);
        // Each wave holds two of the five prefabs, and one prefab serves several waves.
        zombies.zombieswave1 = new[] { z1, z4 };
        zombies.zombieswave2 = new[] { z1, z6 };
        zombies.zombieswave3 = new[] { z4, z10 };
        zombies.zombieswave4 = new[] { z6, z10 };
        zombies.zombieswave5 = new[] { z10, z11 };

        var soldiers = Make("ShooterGenerator", At(0, 0, 20)).AddComponent<shootergenerator>();
        soldiers.Timestep = 2f;
        soldiers.points = new GameObject[8];
        // Even points sit at x 12 and odd ones at -12, paired by z: points 0 and 1 at 28, 2 and 3
        // at 32, 4 and 5 at 24, 6 and 7 at 36.
        for (int i = 0; i < 8; i++)
            soldiers.points[i] = Make("Point" + i, At(i % 2 == 0 ? 12 : -12, 0, new[] { 28, 32, 24, 36 }[i / 2]));
        // Tagged shooters, the tag on which GunHanddle.Shoot ends the game.
        var soldier = new GameObject("Soldier") { tag = "shooters" };
        soldier.AddComponent<Animator>();
        soldier.AddComponent<Collider>();
        SoldierHealth health = soldier.AddComponent<SoldierHealth>();
        soldier.AddComponent<shooter_enemy_AI>().Timestep = 0.5f;
        health.blood = Make("blood", At(0, 0, 0), soldier.transform);
        // Blood starts hidden; the sparks and sound placeholders stay active.
        health.blood.SetActive(false);
        health.sparksGun = Make("sparksGun", At(0, 0, 0), soldier.transform);
        health.sparks = Make("sparks", At(0, 0, 0), soldier.transform);
        health.SoundShooting = Make("SoundShooting", At(0, 0, 0), soldier.transform);
        // As a prefab, this soldier never gets its own Start or Update, so its SoldierHealth takes
        // no slot position; only copies do.
        soldiers.shooter = Engine.Prefab(soldier);

        var bombers = Make("BomberGenerator", At(0, 30, 60)).AddComponent<bombergenerator>();
        bombers.Timestep = 20f;
        var bomber = new GameObject("Bomber");
        // At(0,1,0) is a world point, equal to local here since the bomber is at the origin.
        Make("Rotor", At(0, 1, 0), bomber.transform).AddComponent<flyinghelli>();
        bombers.bomber = Engine.Prefab(bomber);
    }

    static GunHanddle.Gun Gun(int clipSize, int magazines)
    {
        // Each gun starts with a full clip.
        return new GunHanddle.Gun { ClipSize = clipSize, Clip = clipSize, Magazine = magazines };
    }

    /// <summary>
    /// Returns o so the call can be chained, as the attack triggers do.
    /// </summary>
    static GameObject Trigger(GameObject o, float radius)
    {
        Collider c = o.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = true;
        return o;
    }

    // The body collider sits three levels below ZombiesAI, as ZombiesAttackTrigger and BarrierHealth read it.
    static GameObject Zombie(string name, float energy, GameObject[][] paths)
    {
        var zombie = new GameObject(name);
        zombie.AddComponent<Animator>();
        zombie.AddComponent<destroyParentObject>();
        ZombiesAI ai = zombie.AddComponent<ZombiesAI>();
        ai.energy = energy;
        ai.speed = 0.5f;
        // Every zombie shares the same five path arrays.
        ai.path1 = paths[0];
        ai.path2 = paths[1];
        ai.path3 = paths[2];
        ai.path4 = paths[3];
        ai.path5 = paths[4];
        ai.blood = Make("blood", At(0, 0, 0), zombie.transform);
        ai.blood.SetActive(false);
        Transform spine = Make("Spine", At(0, 0, 0), Make("Hips", At(0, 0, 0), zombie.transform).transform).transform;
        Make("Body", At(0, 0, 0), spine).AddComponent<Collider>().tag = "shooterbodyhit";
        // The head sits one unit above the body with radius 0.3. GunHanddle.Shoot calls headshot
        // for its tag and bodyhit for the body's, finding ZombiesAI by walking up the parents.
        Collider head = Make("Head", At(0, 1, 0), spine).AddComponent<Collider>();
        head.radius = 0.3f;
        head.tag = "shooterheadhit";
        // Kept out of the scene, so this template runs no Start or Update of its own.
        return Engine.Prefab(zombie);
    }
}
