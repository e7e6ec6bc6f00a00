/*
 * Drives the game as a player would, feeding text commands (click, key, wait, tilt, drag, slider)
 * to Program.Do or stepping Engine.Frame directly, then checking the managers' singletons, GUI
 * panels and saved prefs. The constructor gives every test fresh saved data, a fixed random seed,
 * online reachability and a level phone, then runs Program.Start. The helpers build on each other:
 * ShootAt turns a world target into tilt values plus a fire click, and KillNearestWithHeadshots
 * repeats it until a zombie's energy runs out. The game's state lives in static instances, console
 * streams and one prefs path, so the assembly attribute below makes the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using S = GameManager.MainStates;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new player: an empty prefs file, then the menu loaded by the start's own code.
public class GameTests
{
    public GameTests()
    {
        // A new GUID file name means no prefs exist yet, so saved coins, kills and bought guns
        // from one test never reach another.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        // FreeCoinsAds pays only while reachable, as FreeCoinsPayOnceAMinuteWhenOnline shows when
        // it switches to NotReachable.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Input.acceleration = new Vector3(0, 0, 0);
        // Fixing the seed makes anything the game draws from UnityEngine.Random repeat from run to
        // run, which the exact wave counts, names and frame gaps asserted below depend on.
        UnityEngine.Random.InitState(7);
        Program.Start();
    }

    /// <summary>
    /// These shortcuts look the singleton up on every read instead of caching it, so they see
    /// whatever instance is current at the moment of the call.
    /// </summary>
    static GUIManager Gui { get { return GUIManager.Instance; } }
    static S State { get { return GameManager.Instance.mainstate; } }
    static int Coins { get { return ScoreManager.Instance.totalCoins; } }
    static GunHanddle.Gun Gun { get { return GunHanddle.instance.CurrentGun; } }

    static void Do(params string[] lines)
    {
        // A command must answer with an empty string; any reply, such as an unknown-command
        // message, fails the test at that command.
        foreach (string line in lines) Assert.Equal("", Program.Do(line));
    }

    static List<ZombiesAI> Zombies()
    {
        // Scans every engine object on each call, so the list follows spawns and the removal of
        // dead zombies.
        return Engine.Objects.Select(o => o.GetComponent<ZombiesAI>()).Where(z => z != null).ToList();
    }

    static List<SoldierHealth> Soldiers()
    {
        return Engine.Objects.Select(o => o.GetComponent<SoldierHealth>()).Where(s => s != null).ToList();
    }

    static void RunUntil(Func<bool> done, float seconds)
    {
        // done is checked before each frame, so nothing is stepped if it already holds; the cap
        // assumes 60 frames a second, e.g. 10 seconds allows 600 frames and 1.1 seconds allows 66.
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < seconds * 60, "not reached in " + seconds + " s");
            Engine.Frame();
        }
    }

    /// <summary>
    /// Goes from the menu to the mission screen and then into the game, the two steps
    /// StartMissionOpensTheGameSceneOnTheMissionScreen checks one by one.
    /// </summary>
    static void StartGame() { Do("click OnStartMission", "click StartLevel"); }

    static void EarnFreeCoins(int times)
    {
        // Each round earns 100 coins; the 60-second wait is needed because a second claim within a
        // minute pays nothing, so 10 rounds give 1000.
        for (int i = 0; i < times; i++) Do("click FreeCoinsAds", "wait 60");
    }

    /// <summary>
    /// The "R" format with the invariant culture writes a dot decimal separator and enough digits
    /// for the command reader to get back the exact same float.
    /// </summary>
    static string N(float f) { return f.ToString("R", CultureInfo.InvariantCulture); }

    // Aims with the phone's tilt (the default control), then fires.
    static void ShootAt(Vector3 target)
    {
        // The direction from the gun to the target; the gun's own position is used, so aiming
        // stays right wherever the gun stands.
        Vector3 d = target - GunHanddle.instance.transform.position;
        // Yaw is measured from +z toward +x and elevation from the horizontal, both in degrees;
        // dividing by 90 gives the tilt value, e.g. a target 10 along x and 10 along z gives yaw
        // 45 and tilt 0.5, matching the 45 degrees TheAimFollowsTheChosenControls reads after tilt
        // 0.5.
        float yaw = MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, up = MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
        Do("tilt " + N(yaw / 90f) + " " + N(up / 90f), "click onShoot");
    }

    /// <summary>
    /// One unit above the zombie's origin; the tests treat a hit there as a headshot worth 25 coins
    /// against 10 for a body kill.
    /// </summary>
    static Vector3 Head(ZombiesAI z) { return z.transform.position + new Vector3(0, 1, 0); }

    // The zombie nearest the player, so no other zombie stands in the line of fire (of the given name: few do).
    static ZombiesAI Nearest(string name = null)
    {
        // Distance is taken from the world origin, not from the gun; First throws if no zombie
        // matches.
        return Zombies().Where(z => name == null || z.name == name).OrderBy(z => z.transform.position.magnitude).First();
    }

    static int KillNearestWithHeadshots()
    {
        ZombiesAI z = Nearest();
        int shots = 0;
        // Each loop is one headshot, so the returned count times 25 gives the coins earned and 5
        // minus it the bullets left, as the HUD and records tests compute.
        for (; z.energy > 0; shots++) ShootAt(Head(z));
        return shots;
    }

    [Fact]
    public void MenuScreensOpenAndTheBackKeyReturns()
    {
        // Each entry is the menu button, the state it must set and the panel it must show; Escape
        // must undo each one back to the main menu.
        var screens = new[] { ("OnHowToPlay", S.HOWTOPLAY, Gui.howToPlayObj), ("OnOptions", S.OPTIONS, Gui.OptionsObj),
            ("OnRecords", S.RECORD, Gui.RecordObj), ("OnStore", S.STORE, Gui.StoreObj), ("onWeaponsScreen", S.WEAPONS, Gui.WeaponsObj),
            ("OnHunting", S.GUN1, Gui.Gun1Obj), ("OnModern", S.GUN2, Gui.Gun2Obj), ("OnDelta", S.GUN3, Gui.Gun3Obj), ("OnVictor", S.GUN4, Gui.Gun4Obj) };
        foreach (var (button, state, panel) in screens)
        {
            Do("click " + button);
            Assert.Equal(state, State);
            Assert.True(panel.activeSelf, button);
            Do("key Escape");
            Assert.Equal(S.MENU, State);
            Assert.True(Gui.mainMenuObj.activeSelf);
            Assert.False(panel.activeSelf, button);
        }
        // onNext pages to the second weapons panel, which has its own BackTOMenu button instead of
        // Escape.
        Do("click onWeaponsScreen", "click onNext");
        Assert.True(Gui.Weapons2Obj.activeSelf);
        Assert.False(Gui.WeaponsObj.activeSelf);
        Do("click BackTOMenu");
        Assert.Equal(S.MENU, State);
        Assert.False(Gui.Weapons2Obj.activeSelf);
        // Escape on the main menu opens the quit dialog and a second Escape cancels it.
        Do("key Escape");
        Assert.Equal(S.QUIT, State);
        Assert.True(Gui.quitObj.activeSelf);
        Do("key Escape");
        Assert.Equal(S.MENU, State);
        Assert.False(Gui.quitObj.activeSelf);
    }

    [Fact]
    public void RecordsShowBestKillsAndCoins()
    {
        // The 100 free coins make the expected coin record 100 plus 25 per headshot, e.g. 150
        // after two headshots.
        EarnFreeCoins(1);
        StartGame();
        Do("wait 10");
        int headshots = KillNearestWithHeadshots();
        Do("wait 3");
        // Shooting an ally ends the game with GAMEOVERKILL, which is when the records are written.
        ShootAt(Soldiers()[0].transform.position);
        Assert.Equal(S.GAMEOVERKILL, State);
        Do("key Escape", "click OnRecords");
        Assert.Equal(S.RECORD, State);
        Assert.Equal("1", Gui.KillOnRecord.text);
        Assert.Equal((100 + 25 * headshots).ToString(), Gui.CoinOnRecord.text);
    }

    [Fact]
    public void FreeCoinsPayOnceAMinuteWhenOnline()
    {
        // The first claim pays 100 at once and the menu label follows.
        Do("click FreeCoinsAds");
        Assert.Equal(100, Coins);
        Assert.Equal("100", Gui.MainMenuCoins.text);
        Do("click FreeCoinsAds");
        Assert.Equal(100, Coins);
        // A claim within the minute pays nothing and shows plzwait for under two seconds.
        Assert.True(Gui.plzwait.activeSelf);
        Do("wait 2");
        Assert.False(Gui.plzwait.activeSelf);
        // 58 more seconds make a full minute since the first payment, so this claim pays again.
        Do("wait 58", "click FreeCoinsAds");
        Assert.Equal(200, Coins);
        Application.internetReachability = NetworkReachability.NotReachable;
        // Offline, even after a full minute, nothing is paid and noads shows for about 1.3
        // seconds.
        Do("wait 60", "click FreeCoinsAds");
        Assert.Equal(200, Coins);
        Assert.True(Gui.noads.activeSelf);
        Do("wait 1.3");
        Assert.False(Gui.noads.activeSelf);
    }

    [Fact]
    public void BuyingAGunTakesItsPriceOrShowsTheFailMessage()
    {
        Do("click OnStore", "click BuyModern");
        // With no coins the Modern purchase fails.
        Assert.True(Gui.ModernFail.activeSelf);
        EarnFreeCoins(10);
        // With 1000 coins Delta still fails, while Modern then costs exactly 1000, leaving 0.
        Do("click BuyDelta");
        Assert.True(Gui.DeltaFail.activeSelf);
        Do("click BuyModern");
        Assert.True(Gui.ModernSuccess.activeSelf);
        Assert.Equal(0, Coins);
        // The new total is already saved to prefs, not only kept in memory.
        Assert.Equal(0, PlayerPrefs.GetInt("Totalcoins"));
        // Buying Modern hides its buy button and both of its lock messages, while Delta stays
        // locked.
        Assert.False(Gui.buyModern.activeSelf || Gui.MSG1Lock.activeSelf || Gui.MSG2Lock.activeSelf);
        Assert.True(Gui.buyDelta.activeSelf && Gui.D414G1Lock.activeSelf);
    }

    [Fact]
    public void OnlyABoughtGunIsEquippedAndTakenIntoTheGame()
    {
        // The hunting gun equips without a purchase and returns to the menu.
        Do("click OnHunting", "click EquipGun1");
        Assert.Equal(S.MENU, State);
        // An unbought gun stays on its screen and shows notpurchasedModern for about 1.3 seconds.
        Do("click OnModern", "click EquipGun2");
        Assert.Equal(S.GUN2, State);
        Assert.True(Gui.notpurchasedModern.activeSelf);
        Do("wait 1.3");
        Assert.False(Gui.notpurchasedModern.activeSelf);
        Do("key Escape");
        EarnFreeCoins(10);
        Do("click BuyModern", "click EquipGun2");
        Assert.Equal(S.MENU, State);
        StartGame();
        // guns[1] is the Modern gun, whose clip of 10 differs from the 5 the HUD shows at the
        // start of other tests.
        Assert.Same(GunHanddle.instance.guns[1], Gun);
        Assert.Equal("10", Gui.inGamebullets.text);
    }

    [Fact]
    public void TheAimFollowsTheChosenControls()
    {
        // With touch controls the drag sets the aim and the tilt that follows is ignored: drag 10
        // -5 gives yaw 10 and pitch 5.
        Do("click OnOptions", "click OnTOuch");
        StartGame();
        Do("drag 10 -5", "tilt 0.5 0");
        Assert.Equal(10f, GunHanddle.instance.transform.eulerAngles.y, 3);
        Assert.Equal(5f, GunHanddle.instance.transform.eulerAngles.x, 3);
        // After switching to tilt the drag is ignored and the earlier tilt of 0.5 gives yaw 45.
        Do("click OnTilt", "drag 10 0");
        Assert.Equal(45f, GunHanddle.instance.transform.eulerAngles.y, 3);
        Assert.Equal(0f, GunHanddle.instance.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void MoreAppsAndShareOpenTheStore()
    {
        // The game reports opening the store as "open" lines on the console, so output is
        // captured; finally restores the real console even when a command fails.
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Do("click MoreApps", "click share"); }
        finally { Console.SetOut(console); }
        Assert.Contains("open https://play.google.com/store/apps/developer?id=", output.ToString());
        Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        var output = new StringWriter();
        TextReader input = Console.In;
        TextWriter console = Console.Out;
        // The script sends an unknown command, opens the quit dialog, quits, then asks for show;
        // finding no "state" in the output proves Main stopped reading after the quit.
        Console.SetIn(new StringReader("bogus\nkey Escape\nclick OnQuit\nshow\n"));
        Console.SetOut(output);
        try { Program.Main(); }
        finally { Console.SetIn(input); Console.SetOut(console); }
        Assert.Contains("unknown command: bogus", output.ToString());
        Assert.Equal(S.QUIT, State);
        Assert.DoesNotContain("state", output.ToString());
    }

    [Fact]
    public void StartMissionOpensTheGameSceneOnTheMissionScreen()
    {
        EarnFreeCoins(1);
        Do("click OnStartMission");
        Assert.Equal(S.MISSION, State);
        Assert.True(Gui.missionObj.activeSelf);
        // The mission screen shows the 100 coins earned on the menu.
        Assert.Equal("100", Gui.Missioncoins.text);
        Do("click StartLevel");
        Assert.Equal(S.GAME, State);
        Assert.True(Gui.gameHUDObj.activeSelf);
        Assert.False(Gui.missionObj.activeSelf);
    }

    [Fact]
    public void TheHudShowsKillsCoinsBulletsAndMagazines()
    {
        StartGame();
        // A new game starts with no kills or coins, a clip of 5 and 3 magazines.
        Assert.Equal(new[] { "0", "0", "5", "3" }, new[] { Gui.Kills.text, Gui.Ingamecoins.text, Gui.inGamebullets.text, Gui.inGameMagazine.text });
        Do("wait 10");
        int headshots = KillNearestWithHeadshots();
        // Each headshot spends a bullet and pays 25, and the magazines stay at 3 while the clip
        // lasts.
        Assert.Equal(new[] { "1", (25 * headshots).ToString(), (5 - headshots).ToString(), "3" }, new[] { Gui.Kills.text, Gui.Ingamecoins.text, Gui.inGamebullets.text, Gui.inGameMagazine.text });
    }

    [Fact]
    public void ZombiesComeInGrowingWavesAlongTheirPaths()
    {
        StartGame();
        ZombiesGenerator generator = ZombiesGenerator.ZombieInstance;
        var seen = new List<(ZombiesAI zombie, int wave, int path, int frame)>();
        // Runs until the generator reaches wave 5 and a wave-5 zombie has been seen, capped at 160
        // seconds; the wave is read before the frame that spawns the zombie.
        for (int frame = 0; generator.waveNo < 5 || seen.Last().wave < 5; frame++)
        {
            Assert.True(frame < 160 * 60);
            int wave = generator.waveNo;
            Engine.Frame();
            foreach (ZombiesAI z in Zombies().Where(z => !seen.Any(s => s.zombie == z)))
            {
                // Until its first Update a new zombie faces as its generator does.
                Assert.Equal(generator.transform.eulerAngles, z.transform.eulerAngles);
                seen.Add((z, wave, generator.enemygeneratedforpoint, frame));
            }
        }
        Engine.Frame();
        // Waves 1 to 4 bring 5, 9, 11 and 13 zombies; wave 5 is cut short.
        Assert.Equal(new[] { 5, 9, 11, 13 }, Enumerable.Range(1, 4).Select(w => seen.Count(s => s.wave == w)));
        for (int i = 1; i < seen.Count; i++)
            Assert.Equal(seen[i].wave == seen[i - 1].wave ? 61 : 61 + 25 * 60, seen[i].frame - seen[i - 1].frame, 2.0);
        // The allowed names for each wave; index 0 is a placeholder since waves start at 1.
        var names = new[] { "", "Zombie1 Zombie4", "Zombie1 Zombie6", "Zombie4 Zombie10", "Zombie6 Zombie10", "Zombie10 Zombie11" };
        Assert.All(seen, s => Assert.Contains(s.zombie.name, names[s.wave].Split(' ')));
        // All eight spawn points are used.
        Assert.Equal(Enumerable.Range(0, 8), seen.Select(s => s.path).Distinct().OrderBy(p => p));
        foreach (var s in seen)
        {
            ZombiesAI z = s.zombie;
            // Points 0 to 4 use path1 to path5 and points 5 to 7 reuse path5, path4 and path3.
            Assert.Equal(new[] { z.path1, z.path2, z.path3, z.path4, z.path5, z.path5, z.path4, z.path3 }[s.path], z.points);
        }
        // At least one wave-1 zombie reaches its last point and stops within 3.01 of the barrier.
        Assert.Contains(seen.Where(s => s.wave == 1), s => !s.zombie.move && s.zombie.currPt == s.zombie.points.Length - 1
            && Vector3.Distance(s.zombie.transform.position, BarrierHealth.BarrierHealthInstance.transform.position) < 3.01f);
    }

    [Fact]
    public void AZombieDrainsEveryFrameAndIsRemovedTwoSecondsAfterDeath()
    {
        StartGame();
        RunUntil(() => Zombies().Any(z => z.name == "Zombie1") && Zombies().Any(z => z.name == "Zombie4"), 10);
        ZombiesAI plain = Zombies().First(z => z.name == "Zombie1"), named = Zombies().First(z => z.name == "Zombie4");
        float plainBefore = plain.energy, namedBefore = named.energy;
        Engine.Frame();
        // In one frame Zombie1 loses 0.01 energy and Zombie4 0.06.
        Assert.Equal(0.01f, plainBefore - plain.energy, 4);
        Assert.Equal(0.06f, namedBefore - named.energy, 4);
        ZombiesAI dying = Nearest();
        KillNearestWithHeadshots();
        // Blood shows as soon as it dies.
        Assert.True(dying.blood.activeSelf);
        Do("wait 1.7");
        // These checks use Unity's overloaded ==, under which a destroyed object equals null:
        // still there at 1.7 seconds, gone by 2.
        Assert.True(dying != null);
        Do("wait 0.3");
        Assert.True(dying == null);
    }

    [Fact]
    public void ShotsHitBodiesAndHeadsAndTheClipReloadsUntilTheAmmoIsGone()
    {
        StartGame();
        // Waits for wave 1's five zombies, then lets them walk in.
        RunUntil(() => Zombies().Count == 5, 10);
        Do("wait 5");
        ZombiesAI zombie = Nearest("Zombie1");
        while (zombie.energy > 0) ShootAt(zombie.transform.position);
        Assert.Equal(1, ScoreManager.Instance.currentKills);
        int coins = Coins;
        // Body shots only: the kill pays 10.
        Assert.Equal(10, coins);
        // Shots at the dead zombie pay nothing more.
        ShootAt(zombie.transform.position);
        ShootAt(Head(zombie));
        Assert.Equal(1, ScoreManager.Instance.currentKills);
        Assert.Equal(coins, Coins);
        // Tilt 0 1 aims straight up, so this shot hits nothing; the clip has by now been refilled
        // once from a magazine.
        Do("tilt 0 1", "click onShoot");
        Assert.Equal((5, 2), (Gun.Clip, Gun.Magazine));
        Do("wait 2");
        ShootAt(Head(Nearest()));
        // A headshot pays 25 and shows the headshot label for under a second.
        Assert.Equal(coins + 25, Coins);
        Assert.True(Gui.headshot.activeSelf);
        Do("wait 1");
        Assert.False(Gui.headshot.activeSelf);
        Do("tilt 0 1");
        // 16 more shots aimed upward spend the clip and both remaining magazines.
        for (int i = 0; i < 14 + 2; i++) Do("click onShoot");
        Assert.Equal((0, 0), (Gun.Clip, Gun.Magazine));
        Do("click onShoot");
        // Firing with no ammo shows AmmoFail for about 1.3 seconds.
        Assert.True(Gui.AmmoFail.activeSelf);
        Do("wait 1.3");
        Assert.False(Gui.AmmoFail.activeSelf);
    }

    [Fact]
    public void TheZoomSliderSetsFourLevels()
    {
        StartGame();
        Camera camera = GunHanddle.instance.GetComponent<Camera>();
        // Each slider value maps to one field of view; values under 0.25 snap the slider itself
        // back to 0.
        foreach (var (value, fieldOfView) in new[] { (0.8f, 15f), (0.6f, 25f), (0.3f, 40f), (0.1f, 60f) })
        {
            Do("slider " + N(value));
            Assert.Equal(fieldOfView, camera.fieldOfView);
            Assert.Equal(value < 0.25f ? 0f : value, Engine.Objects.Select(o => o.GetComponent<zoommanager>()).First(z => z != null).Slider.value);
        }
    }

    [Fact]
    public void SoldiersFillTheEightSlotsInOrderAndCycleTheirFiring()
    {
        StartGame();
        shootergenerator generator = shootergenerator.shooterInstance;
        for (int slot = 0; slot < 8; slot++)
        {
            // Soldiers appear one by one; each must stand on the next point of the generator in
            // order and face as the generator does.
            RunUntil(() => Soldiers().Count == slot + 1, 10);
            Engine.Frame();
            Assert.Equal(generator.points[slot].transform.position, Soldiers().Last().transform.position);
            Assert.Equal(generator.transform.eulerAngles, Soldiers().Last().transform.eulerAngles);
        }
        Animator anim = Soldiers()[0].anim;
        // Records each change of the EnemState animator integer over four seconds.
        var states = new List<int> { anim.GetInteger("EnemState") };
        for (int frame = 0; frame < 4 * 60; frame++, Engine.Frame())
            if (anim.GetInteger("EnemState") != states.Last()) states.Add(anim.GetInteger("EnemState"));
        Assert.True(states.Count >= 7);
        // At least seven values, each one more than the last modulo 6, so the cycle 0 to 5 wraps
        // at least once.
        for (int i = 1; i < states.Count; i++) Assert.Equal((states[i - 1] + 1) % 6, states[i]);
    }

    [Fact]
    public void AZombiePassingSoldiersFightsOneToDeathThenWalksOn()
    {
        StartGame();
        ZombiesAI zombie = null;
        RunUntil(() => (zombie = Zombies().FirstOrDefault(z => z.check)) != null, 120);
        // A zombie first sets check close to x 8 or -8 at z 30, the same on either side.
        Assert.True(Vector3.Distance(new Vector3(Math.Abs(zombie.transform.position.x), 0, zombie.transform.position.z), new Vector3(8, 0, 30)) < 2.6f);
        RunUntil(() => zombie.movetowardsSoilder, 10);
        SoldierHealth soldier = Soldiers().OrderBy(s => Vector3.Distance(s.transform.position, zombie.transform.position)).First();
        Assert.True(Vector3.Distance(soldier.transform.position, zombie.transform.position) < 5f);
        // The chosen soldier is the one nearest when the zombie turns toward it, and the fight
        // runs until its energy drops below 0 at a distance of 1.5 or less.
        RunUntil(() => soldier.Soldierenergy < 0f, 30);
        Assert.True(Vector3.Distance(soldier.transform.position, zombie.transform.position) <= 1.5f);
        Engine.Frame();
        // One frame after its death the soldier shows blood and stops its sparks and firing sound,
        // then is removed within 1.1 seconds.
        Assert.True(soldier.blood.activeSelf);
        Assert.False(soldier.sparks.activeSelf || soldier.sparksGun.activeSelf || soldier.SoundShooting.activeSelf);
        RunUntil(() => soldier == null, 1.1f);
        // It goes for any other soldier within 5, then walks on along its path.
        RunUntil(() => zombie.transform.position.z < 25f && zombie.move1 && !zombie.movetowardsSoilder, 60);
    }

    [Fact]
    public void ZombiesAtTheFenceBreakTheBarrierAndEndTheGame()
    {
        StartGame();
        Do("wait 10");
        // The kill makes the game-over kill count 1.
        KillNearestWithHeadshots();
        BarrierHealth barrier = BarrierHealth.BarrierHealthInstance;
        // Barrier energy first falls below 100 when some zombie has stopped at the fence, and the
        // health slider mirrors the energy.
        RunUntil(() => barrier.energy < 100f, 150);
        Assert.Contains(Zombies(), z => !z.move);
        Assert.Equal(barrier.energy, Gui.healthSlider.GetComponent<UnityEngine.UI.Slider>().value);
        RunUntil(() => State == S.GAMEOVERFILL, 100);
        // The game-over panel appears about a second after the state changes, and time is frozen.
        Do("wait 1");
        Assert.True(Gui.FillgameOverObj.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { Coins.ToString(), "1", Gun.Clip.ToString(), "3" }, new[] { Gui.GameOvercoinszombieinvated.text,
            Gui.GameOverKillszombieinvated.text, Gui.GameOverClipszombieinvated.text, Gui.GameOverMagazinezombieinvated.text });
        // The best kill count is saved to prefs.
        Assert.Equal(1, PlayerPrefs.GetInt("bestkills"));
    }

    [Fact]
    public void ShootingAnAllyEndsTheGame()
    {
        StartGame();
        Do("wait 3");
        ShootAt(Soldiers()[0].transform.position);
        Assert.Equal(S.GAMEOVERKILL, State);
        Assert.True(Gui.KillgameOverObj.activeSelf);
        // The clip text 4 is the 5 bullets less the one shot that hit the ally.
        Assert.Equal("4", Gui.GameOverClipskillallies.text);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseResumeRestartAndQuitKeepTheCoins()
    {
        EarnFreeCoins(1);
        StartGame();
        Do("click OnPause");
        Assert.Equal(S.PAUSE, State);
        Assert.True(Gui.pauseObj.activeSelf);
        Assert.Equal("5", Gui.inPauseBullets.text);
        // While paused the zombie generator's timer does not advance.
        float timer = ZombiesGenerator.ZombieInstance.timer;
        Do("wait 1");
        Assert.Equal(timer, ZombiesGenerator.ZombieInstance.timer);
        Do("click OnResume");
        Assert.Equal((S.GAME, 1f), (State, Time.timeScale));
        Assert.True(Gui.gameHUDObj.activeSelf);
        // Escape during play pauses too.
        Do("key Escape");
        Assert.Equal(S.PAUSE, State);
        Do("click OnResume", "wait 10");
        int coins = 100 + 25 * KillNearestWithHeadshots();
        // Restart and quit from a running game both return with the coins earned, here the free
        // 100 plus 25 per headshot.
        Do("click OnRestart");
        Assert.Equal((S.MISSION, coins), (State, Coins));
        Do("click StartLevel", "click OnQuitInGame");
        Assert.Equal((S.MENU, coins), (State, Coins));
        StartGame();
        Do("wait 3");
        ShootAt(Soldiers()[0].transform.position);
        // Escape on the ally-kill game-over screen returns to the menu, coins unchanged.
        Do("key Escape");
        Assert.Equal((S.MENU, coins), (State, Coins));
        Assert.True(Gui.mainMenuObj.activeSelf);
    }

    [Fact]
    public void BombersComeEveryTwentySecondsWithAWarningAndTheirRotorsTurn()
    {
        StartGame();
        // The bomber warning appears within 21 seconds.
        RunUntil(() => Gui.watchbomber.activeSelf, 21);
        flyinghelli rotor = Engine.Objects.Select(o => o.GetComponent<flyinghelli>()).Single(r => r != null);
        float angle = rotor.transform.eulerAngles.y;
        Engine.Frame();
        // The rotor turns 5 degrees a frame.
        Assert.Equal(angle + 5f, rotor.transform.eulerAngles.y);
        Do("wait 20.1");
        // A second bomber arrives 20 seconds later, and both face as their generator does.
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "Bomber"));
        Vector3 facing = Engine.Objects.Single(o => o.GetComponent<bombergenerator>() != null).transform.eulerAngles;
        Assert.All(Engine.Objects.Where(o => o.name == "Bomber"), b => Assert.Equal(facing, b.transform.eulerAngles));
    }
}
