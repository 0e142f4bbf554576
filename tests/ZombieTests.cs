/*
 * Covers zombie life and attack, walking, following targets, and explosions. Each test builds the
 * player and a zombie with the SceneTest builders, sets the difficulty in PlayerPrefs where it
 * matters, and steps the engine. It then checks health, scores, animator state, played clips and
 * positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombieTests : SceneTest
{
    [Fact]
    public void ZombieDiesIntoAPosedRagdollAndCounts()
    {
        // On "normale" the zombie's health is set to 200 on its first frame.
        PlayerPrefs.SetString("difficoltà", "normale");
        Player();
        Zombie(new Vector3(0, 0, 8), survive: true);
        var ragdoll = Prefab("Ragdoll");
        Go("Testa", parent: ragdoll);
        zombie.ragdoll = ragdoll.transform;
        Engine.Frame();
        Assert.Equal(200, zombie.Robot_health);
        // Shooting the zombie disables its attack.
        zombie.ShottaZombo();
        Assert.False(atk.enabled);
        atk.Graffio.enabled = true;
        // Killing it removes the zombie and clears a scratch left on screen. It spawns the ragdoll
        // posed so that its Testa sits where the zombie's head was, at (0, 1.2, 8).
        zombie.killaZombo();
        Engine.Frame();
        Assert.Null(GameObject.Find("Zombie"));
        Assert.False(atk.Graffio.enabled);
        var copy = GameObject.Find("Ragdoll(Clone)");
        // The positions are compared as strings, which Vector3 rounds, so tiny float differences
        // do not fail the check.
        Assert.Equal(new Vector3(0, 1.2f, 8).ToString(), copy.transform.Find("Testa").position.ToString());
        // A survive zombie adds one to both Score and the survive kill count.
        Assert.Equal(1, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("zombieUccisi"));
    }

    [Fact]
    public void Zombie_StoryKillDoesNotCountForSurvive()
    {
        Player();
        Zombie(new Vector3(0, 0, 8));
        // A story zombie still adds to Score but leaves the survive kill count at 0.
        zombie.killaZombo();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("zombieUccisi"));
    }

    [Fact]
    public void ZombieInReachScratchesShakesAndHurts()
    {
        PlayerPrefs.SetString("difficoltà", "normale");
        Player(survive: true);
        // The zombie is 3 units ahead, within its reach.
        Zombie(new Vector3(0, 0, 3));
        // By 1.25 seconds the attack has begun: the scratch shows, a red overlay copy appears, the
        // scratch sound plays and the camera shakes up to 0.1. The model idles in attack without
        // moving, with its "timer" float matching atk.cnt.
        Engine.Run(1.25f);
        Assert.True(atk.Graffio.enabled);
        Assert.NotNull(GameObject.Find("sfondoRosso(Clone)"));
        Assert.Equal("graffio", Played(atk));
        Assert.Equal(0.1f, cam.transform.position.y, 3);
        Assert.True(anim.GetBool("attaccoIdle"));
        Assert.False(anim.GetBool("move"));
        Assert.Equal(atk.cnt, anim.GetFloat("timer"));
        // 0.3 seconds later the hit lands for 6 on "normale", from 100 to 94, and a hurt voice
        // clip plays.
        Engine.Run(0.3f);
        Assert.Equal(94, health.player_health);
        Assert.False(atk.Graffio.enabled);
        Assert.StartsWith("ahi", Played(GameObject.Find("dannoCristiano").transform));
        // The camera is back at 0 after the shake.
        Engine.Run(0.1f);
        Assert.Equal(0, cam.transform.position.y, 3);
        // Each further atk.timer seconds brings another 6 damage.
        Engine.Run(atk.timer);
        Assert.Equal(88, health.player_health);
    }

    [Theory]
    [InlineData("facile", 3.7f, 99)]
    [InlineData("difficile", 3.7f, 89)]
    [InlineData("facile", 3.9f, 100)]
    public void Zombie_AttackReachAndDamageByDifficulty(string difficolta, float distance, float after)
    {
        PlayerPrefs.SetString("difficoltà", difficolta);
        Player(survive: true);
        Zombie(new Vector3(0, 0, distance));
        Engine.Run(2);
        Assert.Equal(after, health.player_health);
    }

    [Fact]
    public void ZombieWalksToItsTargetAndStops()
    {
        var goal = Go("Goal");
        var walker = Go("Walker", pos: new Vector3(0, 0, 10)).AddComponent<zombie_Move>();
        walker.Target = goal.transform;
        // At speed 2 the walker moves 2 units a second toward the goal at the origin: 10 becomes 8
        // after one second, facing -z.
        walker.MoveSpeed = 2;
        var flank = Go("Flank", pos: new Vector3(10, 0, 0)).AddComponent<zombie_Move>();
        // With TargetDX set, the flank walker heads for the object named "targetDX" instead of a
        // set Target.
        flank.TargetDX = true;
        flank.MoveSpeed = 2;
        Go("targetDX", pos: new Vector3(10, 0, 10));
        Engine.Run(1);
        Assert.Equal(8, walker.transform.position.z, 1);
        Assert.Equal(-1, walker.transform.forward.z, 3);
        Assert.Equal(2, flank.transform.position.z, 1);
        // Both stop 2.6 units short of their target: 2.6 from the origin and 7.4 from z 10.
        Engine.Run(10);
        Assert.Equal(2.6f, walker.transform.position.z, 1);
        Assert.Equal(7.4f, flank.transform.position.z, 1);
    }

    [Fact]
    public void PlayerFollowsTheTargetAndWakesItsZombies()
    {
        Player();
        var follow = player.AddComponent<PlayerFollowTarget>();
        follow.speed = 4;
        var z = Zombie(new Vector3(6, 0, 10));
        z.GetComponent<AudioSource>().enabled = false;
        // The target is tagged "Target" and lists the zombie it wakes.
        var target = Go("Bersaglio", "Target").At(new Vector3(0, 0, 6), trigger: true);
        target.AddComponent<Target>().zombies = new[] { z };
        // On the first frame the player picks up the target, starts its step sound and begins
        // moving.
        Engine.Frame();
        Assert.Equal(target.transform, follow.target);
        Assert.True(player.GetComponent<AudioSource>().enabled);
        Assert.True(player.transform.position.z > 0);
        // On reaching the target, the target is removed, the step sound stops and the zombie
        // wakes: movement, sound and its controller's _move flag all turn on.
        Engine.Run(2);
        Assert.Null(GameObject.Find("Bersaglio"));
        Assert.False(player.GetComponent<AudioSource>().enabled);
        Assert.True(z.GetComponent<zombie_Move>().enabled);
        Assert.True(z.GetComponent<AudioSource>().enabled);
        Assert.True(z.GetComponentInChildren<controllerzombie>()._move);
        // The player stops at z 5, where its 0.5 sphere touches the target's 0.5 sphere at z 6.
        Assert.Equal(5, player.transform.position.z, 0);
    }

    [Fact]
    public void BarrelBlastHurtsPushesAndIsGone()
    {
        Player(survive: true);
        var z = Zombie(new Vector3(2, 0, 6));
        Ball(z);
        var blast = Prefab("Esplosione");
        var ex = blast.AddComponent<Explosion>();
        ex.Radius = 8;
        ex.Force = 100;
        // The barrel is straight ahead of the camera, so a pistol shot from the origin hits it.
        var barrel = Go("Barile", "barile").At(new Vector3(0, 0, 5));
        var boom = barrel.AddComponent<esplosione>();
        boom.Esplosione_prefab = blast;
        boom.esplo = Go("Fuoco", active: false);
        var crate = Go("Cassa", "CanBeRigidbody").At(new Vector3(0, 2, 5));
        Engine.Frame();
        gun.SparaPistola();
        // The blast copy appears at the barrel and the fire object turns on.
        Assert.Equal(barrel.transform.position, GameObject.Find("Esplosione(Clone)").transform.position);
        Assert.True(boom.esplo.activeSelf);
        // By 0.25 seconds the blast copy is gone but the barrel remains. The player has lost 4 HP
        // and the zombie 30, its explosion_damage, from 100.
        Engine.Run(0.25f);
        Assert.Null(GameObject.Find("Esplosione(Clone)"));
        Assert.NotNull(GameObject.Find("Barile"));
        float hp = health.player_health, zhp = zombie.Robot_health;
        Assert.Equal((96f, 70f), (hp, zhp));
        // The crate tagged CanBeRigidbody is given a Rigidbody and thrown upward.
        Assert.True(crate.GetComponent<Rigidbody>().velocity.y > 0);
        // The barrel is removed 0.3 seconds later, without hurting the player a second time.
        Engine.Run(0.3f);
        Assert.Null(GameObject.Find("Barile"));
        Assert.Equal(hp, health.player_health);
    }

    [Fact]
    public void BlastTriggerKillsZombiesAndEndsTheStoryPlayer()
    {
        Player();
        var trap = Go("Trappola").At(new Vector3(0, 0, 20), 1, true);
        var e = trap.AddComponent<esplosion>();
        e.barriera = Go("Barriera");
        e.scitta2 = Go("Scritta", active: false);
        e.zombies = Go("Zombies", active: false);
        e.oggetti = Go("Oggetti", active: false);
        e.musica = Prefab("Musica");
        var z = Zombie(new Vector3(0, 0, 30));
        Engine.Frame();
        // The zombie enters the trap; two frames pass before the barrier and the zombie are both
        // gone.
        z.transform.position = new Vector3(0, 0, 20.5f);
        Engine.Frame();
        Engine.Frame();
        Assert.Null(GameObject.Find("Barriera"));
        Assert.Null(GameObject.Find("Zombie"));
        Assert.False(e.scitta2.activeSelf);
        // A story player entering the trap plays the camera's "Die" animation. It also shows the
        // writing, zombies and objects, and spawns a copy of the music.
        player.transform.position = new Vector3(0, 0, 20);
        Engine.Frame();
        Assert.True(cam.GetComponent<Animation>().IsPlaying("Die"));
        Assert.True(e.scitta2.activeSelf && e.zombies.activeSelf && e.oggetti.activeSelf);
        Assert.NotNull(GameObject.Find("Musica(Clone)"));
    }

    [Fact]
    public void BlastTrigger_SurvivePlayerIsSpared()
    {
        // A survive player standing in the trap from the start sets off neither the writing nor
        // the death animation.
        Player(survive: true);
        var e = Go("Trappola").At(Vector3.zero, 1, true).AddComponent<esplosion>();
        e.scitta2 = Go("Scritta", active: false);
        Engine.Frame();
        Assert.False(e.scitta2.activeSelf);
        Assert.False(cam.GetComponent<Animation>().IsPlaying("Die"));
    }
}
