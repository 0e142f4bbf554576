// The start: does Unity's part for a survive-mode scene. It builds the objects the scene holds,
// joined as the scene joins them, runs frames on the stand-in engine and prints what the
// scripts compute; it adds no game logic of its own.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static GameObject Go(string name, string tag = "Untagged", GameObject parent = null, Vector3 pos = default, bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        // The parent is set before the position so that pos lands as a world position: the parent
        // setter keeps world placement, and the position setter converts to local.
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = pos;
        g.SetActive(active);
        return g;
    }

    static void Collider(GameObject g, float radius) => g.AddComponent<SphereCollider>().radius = radius;
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Builds one zombie under group. The root carries the tag ZombieAttivo that Main counts, along
    /// with the scripts and their settings. It gets two collider children: a body centred 1 above
    /// pos with radius 0.5, and a head tagged ZombieHead centred 1.75 above pos with radius 0.3,
    /// which is what Main aims at.
    /// </summary>
    static void Zombie(GameObject group, Vector3 pos, Transform player, GameObject redScreen)
    {
        var z = Go("Zombie", "ZombieAttivo", group, pos);
        z.AddComponent<AudioSource>();
        var life = z.AddComponent<Zombie_Destroy>();
        life.isSurvivorMode = true;
        life.Robot_health = 10;
        life.hitHead = Go("hitHead", parent: z, active: false);
        life.hitCorpo = Go("hitCorpo", parent: z, active: false);
        var atk = z.AddComponent<Zombie_atk>();
        (atk.GraffioCX, atk.danno, atk.timer, atk.sfondoRosso, atk.audioDannoSubito) = (true, 25, 1, redScreen, Clip("graffio"));
        var move = z.AddComponent<zombie_Move>();
        (move.Target, move.MoveSpeed) = (player, 1);
        Collider(Go("Corpo", "Zombie", z, pos + new Vector3(0, 1, 0)), 0.5f);
        Collider(Go("Testa", "ZombieHead", z, pos + new Vector3(0, 1.75f, 0)), 0.3f);
        var model = Go("Modello", parent: z, pos: pos);
        model.AddComponent<Animator>();
        model.AddComponent<controllerzombie>();
    }

    static void Main()
    {
        // Reset also wipes PlayerPrefs, so every pref has to be set after it. The active scene
        // becomes survivalShop with build index 14.
        Engine.Reset("survivalShop", 14);
        PlayerPrefs.SetString("ArmaInUso", "pistola");

        var player = Go("Player", "Player");
        Collider(player, 0.5f);
        var health = player.AddComponent<Health>();
        health.isSurviveMode = true;
        health.HP = Go("HP").AddComponent<Text>();
        // The camera is a child of the player at eye height 1.6 and carries the Gun, so aiming
        // means turning this transform.
        var cam = Go("Camera", "MainCamera", player, new Vector3(0, 1.6f, 0));
        cam.AddComponent<Camera>();
        cam.AddComponent<Animation>();
        cam.AddComponent<AudioSource>();
        var gun = cam.AddComponent<Gun>();
        (gun.isSurviveMode, gun.Munizioni, gun.camera1, gun.Light) = (true, 6, cam.transform, cam.AddComponent<Light>());
        var hud = Go("HUD");
        // Six bullet images match the six rounds given to Munizioni above; the gun.bulletsFucile
        // row gets eight.
        gun.bullets = Enumerable.Range(0, 6).Select(i => Go("Proiettile", parent: hud).AddComponent<Image>()).ToArray();
        gun.bulletsFucile = Enumerable.Range(0, 8).Select(i => Go("Cartuccia", parent: hud).AddComponent<Image>()).ToArray();
        gun.ReloadButton = Go("Ricarica", parent: hud);
        (gun.ShootPistola, gun.Reloaded, gun.ReloadGun) = (Clip("sparo"), Clip("ricarica"), Clip("vuota"));
        Go("mirino", parent: hud).AddComponent<Image>();

        var voice = Go("dannoCristiano");
        voice.AddComponent<AudioSource>();
        voice.AddComponent<DanniCristiano>().danni = new[] { Clip("ahi"), Clip("ohi") };
        Go("dannoCristiano2").AddComponent<AudioSource>().enabled = false;
        foreach (var t in new[] { "GraffioCx", "GraffioDx", "GraffioSx" }) Go(t, t, hud).AddComponent<Image>().enabled = false;

        var kills = Go("Uccisi", parent: hud).AddComponent<countKilled>();
        kills.gameObject.AddComponent<Text>();
        (kills.level, kills.NewZonePanel, kills.shopStage) = (Go("Livello", parent: hud).AddComponent<Text>(), Go("NuovaZona", active: false), true);
        Go("Azzera").AddComponent<kill0>();
        health.Interstitial = Go("Interstitial");
        health.Interstitial.AddComponent<AdInterstitial>();

        // Both prefabs stay outside the running scene. Neither they nor their children get
        // lifecycle calls or turn up in Find calls until Instantiate makes a copy, which is named
        // with a (Clone) suffix.
        var redScreen = new GameObject("sfondoRosso") { isPrefab = true };
        var next = new GameObject("GruppiZombies2") { isPrefab = true };
        var group = Go("GruppiZombies");
        // Each group gets a SurviveMode that points at itself and at the GruppiZombies2 prefab.
        // The live group gets four zombies at x = -4.5, -1.5, 1.5 and 4.5, and the prefab gets two
        // at x = -2 and 2, all 14 units ahead on z.
        foreach (var (g, zs) in new[] { (group, new[] { -4.5f, -1.5f, 1.5f, 4.5f }), (next, new[] { -2f, 2f }) })
        {
            var mode = g.AddComponent<SurviveMode>();
            (mode.parent, mode.ProssimoGruppoZombies) = (g, new[] { next });
            foreach (var x in zs) Zombie(g, new Vector3(x, 0, 14), player.transform, redScreen);
        }

        // The first frame runs Awake and Start before the baseline is read, so lastZombies starts
        // at 4; the prefab's two zombies are not counted.
        Engine.Frame();
        int lastKills = 0, lastZombies = GameObject.FindGameObjectsWithTag("ZombieAttivo").Length;
        float lastHealth = health.player_health;
        string level = kills.level.text;
        // Runs one frame and prints only what changed since the last call, then stores the new
        // values as the next baseline. Kills are read from the zombieUccisi pref, and a drop in
        // the zombie count prints nothing.
        void Frame()
        {
            Engine.Frame();
            int k = PlayerPrefs.GetInt("zombieUccisi"), n = GameObject.FindGameObjectsWithTag("ZombieAttivo").Length;
            if (k != lastKills) Console.WriteLine($"kill: {k} zombies killed");
            if (n > lastZombies) Console.WriteLine($"wave: a new group of {n} zombies");
            if (health.player_health < lastHealth) Console.WriteLine($"damage taken: health {lastHealth} -> {health.player_health}");
            if (kills.level.text != level) Console.WriteLine($"level: {kills.level.text}");
            (lastKills, lastZombies, lastHealth, level) = (k, n, health.player_health, kills.level.text);
        }
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}: {lastZombies} zombies in GruppiZombies");
        // Loops while an active, in-scene object named exactly GruppiZombies exists. A copy of the
        // second group would be named GruppiZombies2(Clone), so it does not keep the loop going.
        while (GameObject.Find("GruppiZombies"))
        {
            // Picks the head collider nearest the camera; with no head left, FirstOrDefault gives
            // null and the loop only advances a frame.
            var target = GameObject.FindGameObjectsWithTag("ZombieHead")
                .OrderBy(h => Vector3.Distance(h.transform.position, cam.transform.position)).FirstOrDefault();
            if (target == null) { Frame(); continue; }
            // An empty gun is reloaded before the shot, and the printed count is whatever
            // RicaricaPistola left in Munizioni.
            if (gun.Munizioni == 0)
            {
                gun.RicaricaPistola();
                Console.WriteLine($"reload: {gun.Munizioni} rounds");
            }
            cam.transform.LookAt(target.transform);
            int before = gun.Munizioni;
            // Health before the shot, read from the nearest Zombie_Destroy at or above the head. A
            // drop afterwards is reported as a head hit.
            float aimed = target.GetComponentInParent<Zombie_Destroy>().Robot_health;
            gun.SparaPistola();
            // If the head object no longer counts as alive, health is taken as 0. This reads as a
            // hit whenever the zombie had health above 0 before the shot.
            float after = target ? target.GetComponentInParent<Zombie_Destroy>().Robot_health : 0;
            Console.WriteLine($"shot: {before} -> {gun.Munizioni} rounds" + (after < aimed ? $", hit the head: zombie health {aimed} -> {after}" : ", missed"));
            // Ten frames between shots, which is 0.2 s of game time at the default 0.02 s frame.
            for (int i = 0; i < 10; i++) Frame();
        }
        Console.WriteLine("the player stops firing");
        // At most 3000 frames, 60 s at 0.02 s each with time scale 1. The loop stops early once a
        // frame has switched the active scene to gameOverSurv.
        for (int i = 0; i < 60 * 50 && SceneManager.GetActiveScene().name != "gameOverSurv"; i++) Frame();
        Console.WriteLine($"scene loaded: {SceneManager.GetActiveScene().name}");
        // level here is the last level text that Frame recorded, not a fresh read.
        Console.WriteLine($"kills: {PlayerPrefs.GetInt("zombieUccisi")}, level: {level}, interstitial shown: {InterstitialAd.shown}");
    }
}
