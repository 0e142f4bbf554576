/*
 * Provides the base class every test class derives from, plus builders that assemble objects as
 * the game's scenes hold them. The constructor resets the engine before each test. Go, Prefab,
 * Ball, Clip and Icons make single objects, and Player and Zombie wire up the player and a zombie
 * with every reference their scripts read. Those two store key components in protected fields; the
 * fields are only set once the builder is called, and a later call overwrites them. The assembly
 * attribute keeps tests from running in parallel, since the engine and PlayerPrefs are shared.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as the game's scenes hold them; every test starts on an empty engine.</summary>
public abstract class SceneTest
{
    /// <summary>
    /// xUnit makes a new instance for every test, so this reset runs before each one.
    /// </summary>
    protected SceneTest() => Engine.Reset("livello1", 1);

    /// <summary>
    /// Active is set last, so scripts a caller adds afterwards to an inactive object sit on an
    /// object that starts out inactive.
    /// </summary>
    protected static GameObject Go(string name, string tag = "Untagged", GameObject parent = null, Vector3 pos = default, bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = pos;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// A prefab serves as a template; tests find its copies by the "(Clone)" suffix Instantiate
    /// adds.
    /// </summary>
    protected static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

    protected static SphereCollider Ball(GameObject g, float radius = 0.5f, bool trigger = false)
    {
        var c = g.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    protected static AudioClip Clip(string name) => new AudioClip { name = name };
    /// <summary>
    /// Gives the name of the last clip the component's AudioSource played, or null when none was
    /// played.
    /// </summary>
    protected static string Played(Component c) => c.GetComponent<AudioSource>().played.LastOrDefault()?.name;

    /// <summary>
    /// Makes n Image children named icon0 to icon(n-1); Shown counts how many are enabled, which is
    /// how many icons are visible.
    /// </summary>
    protected static Image[] Icons(GameObject parent, int n)
        => Enumerable.Range(0, n).Select(i => Go("icon" + i, parent: parent).AddComponent<Image>()).ToArray();
    protected static int Shown(Image[] icons) => icons.Count(i => i.enabled);

    protected GameObject player, cam, reload;
    protected Gun gun;
    protected Health health;
    protected Image[] bullets, rifle;

    /// <summary>The player: Health, a camera child with the Gun, the HP label, the ad and hurt objects.</summary>
    protected void Player(bool survive = false, Vector3 pos = default)
    {
        player = Go("Player", "Player", pos: pos);
        Ball(player);
        player.AddComponent<AudioSource>();
        health = player.AddComponent<Health>();
        // The survive flag is set on both Health and Gun, since each reads its own copy.
        health.isSurviveMode = survive;
        health.HP = Go("HP").AddComponent<Text>();
        health.Interstitial = Go("Interstitial");
        health.Interstitial.AddComponent<AdInterstitial>();
        var hurt = Go("dannoCristiano2");
        // The second hurt object only needs an AudioSource, which starts disabled.
        hurt.AddComponent<AudioSource>().enabled = false;
        var voice = Go("dannoCristiano").AddComponent<DanniCristiano>();
        voice.gameObject.AddComponent<AudioSource>();
        voice.danni = new[] { Clip("ahi1"), Clip("ahi2") };
        // The camera is a child of the player at the same position. The Gun lives on it and aims
        // from its own transform.
        cam = Go("Camera", "MainCamera", player, pos);
        cam.AddComponent<Camera>();
        cam.AddComponent<Animation>();
        cam.AddComponent<AudioSource>();
        gun = cam.AddComponent<Gun>();
        gun.isSurviveMode = survive;
        gun.Munizioni = 6;
        gun.Light = cam.AddComponent<Light>();
        gun.camera1 = cam.transform;
        var hud = Go("HUD");
        // 6 pistol icons match the 6 starting bullets; the rifle row has 8.
        gun.bullets = bullets = Icons(hud, 6);
        gun.bulletsFucile = rifle = Icons(hud, 8);
        gun.ReloadButton = reload = Go("Reload", parent: hud);
        gun.ShootPistola = Clip("pistola"); gun.ShootFucile = Clip("fucile"); gun.Reloaded = Clip("ricarica");
        gun.ReloadGun = Clip("vuota"); gun.Medikit = Clip("medikit"); gun.ricaricafucile = Clip("ricaricafucile");
        gun.ShootMagnum = Clip("magnum"); gun.magnumNoAmmo = Clip("magnumVuota"); gun.ReloadMagnum = Clip("ricaricaMagnum");
        // Each scratch image is tagged with its own name and starts hidden.
        foreach (var t in new[] { "GraffioCx", "GraffioDx", "GraffioSx" }) Go(t, t).AddComponent<Image>().enabled = false;
    }

    protected Zombie_Destroy zombie;
    protected Zombie_atk atk;
    protected Animator anim;

    /// <summary>A zombie as a group holds it: body, legs and head colliders, hit flashes, attack and walk.</summary>
    protected GameObject Zombie(Vector3 pos, GameObject group = null, bool survive = false)
    {
        // The ZombieAttivo tag is what the wave and counter tests count.
        var z = Go("Zombie", "ZombieAttivo", group, pos);
        z.AddComponent<AudioSource>();
        zombie = z.AddComponent<Zombie_Destroy>();
        zombie.isSurvivorMode = survive;
        zombie.explosion_damage = 30;
        zombie.hitHead = Go("hitHead", parent: z, active: false);
        zombie.hitCorpo = Go("hitCorpo", parent: z, active: false);
        zombie.hitGambaSX = Go("hitGambaSX", parent: z, active: false);
        zombie.hitGambaDX = Go("hitGambaDX", parent: z, active: false);
        atk = z.AddComponent<Zombie_atk>();
        atk.GraffioCX = true;
        atk.sfondoRosso = Prefab("sfondoRosso");
        atk.audioDannoSubito = Clip("graffio");
        // Movement is disabled, so the zombie stays where it is put unless a test enables it.
        z.AddComponent<zombie_Move>().enabled = false;
        // Each body part gets its own tag so a hit can tell them apart. The head sits 1.2 above,
        // and the legs 0.4 to each side and 1.2 below with radius 0.3.
        Ball(Go("Corpo", "Zombie", z, pos));
        Ball(Go("Testa", "ZombieHead", z, pos + new Vector3(0, 1.2f, 0)));
        Ball(Go("GambaSX", "ZombieGambaSX", z, pos + new Vector3(-0.4f, -1.2f, 0)), 0.3f);
        Ball(Go("GambaDX", "ZombieGambaDX", z, pos + new Vector3(0.4f, -1.2f, 0)), 0.3f);
        var model = Go("Modello", parent: z, pos: pos);
        // The Animator sits on a child model next to controllerzombie; tests read it through the
        // anim field.
        anim = model.AddComponent<Animator>();
        model.AddComponent<controllerzombie>();
        return z;
    }
}

public static class SceneExtensions
{
    /// <summary>A solid object with a sphere collider at a position, as a level places it.</summary>
    public static GameObject At(this GameObject g, Vector3 pos, float radius = 0.5f, bool trigger = false)
    {
        g.transform.position = pos;
        var c = g.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return g;
    }
}
