using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using Xunit;

public class CombatTests : SceneTest
{
    [Fact]
    public void PistolFiresSixRoundsClicksWhenEmptyAndReloads()
    {
        Player();
        Go("mirino").AddComponent<UnityEngine.UI.Image>();
        var z = Zombie(new Vector3(0, 0, 8));
        Engine.Frame();
        // The count starts at 5 because the pistol holds six rounds: each shot plus one frame must
        // leave exactly left rounds in the field and on screen, and the reload prompt may appear
        // only when left reaches 0.
        for (int left = 5; left >= 0; left--)
        {
            gun.SparaPistola();
            Engine.Frame();
            Assert.Equal(left, gun.Munizioni);
            Assert.Equal(left, Shown(bullets));
            Assert.Equal(left == 0, reload.activeSelf);
        }
        // Six body hits at 1 damage each take the zombie from 100 to 94.
        Assert.Equal(94, zombie.Robot_health);
        Assert.True(zombie.hitCorpo.activeSelf);
        Assert.Equal(15, gun.Light.range);
        // A quarter second is enough for the hit marker to hide and for the muzzle light's range
        // to fall from 15 back to 0.
        Engine.Run(0.25f);
        Assert.False(zombie.hitCorpo.activeSelf);
        Assert.Equal(0, gun.Light.range);
        // With the magazine empty the shot only plays the "vuota" clip; no frame is needed for the
        // sound choice.
        gun.SparaPistola();
        Assert.Equal("vuota", Played(gun));
        gun.RicaricaPistola();
        Engine.Frame();
        Assert.Equal(6, gun.Munizioni);
        Assert.Equal(6, Shown(bullets));
        Assert.Equal("ricarica", Played(gun));
    }

    [Fact]
    public void PlayerDiesPlaysDieShowsTheAdAndLoadsGameOver()
    {
        // A saved health of 260 is read at start and capped, so both the field and the HP text
        // show 200.
        PlayerPrefs.SetFloat("HPplayer", 260);
        Player();
        Engine.Frame();
        Assert.Equal(200, health.player_health);
        Assert.Equal("200", health.HP.text);
        int shown = InterstitialAd.shown;
        // A negative value must show as "0" on screen, start the damage sound and the camera's Die
        // animation.
        health.player_health = -5;
        Engine.Frame();
        Assert.Equal("0", health.HP.text);
        Assert.True(GameObject.Find("dannoCristiano2").GetComponent<AudioSource>().enabled);
        Assert.True(cam.GetComponent<Animation>().IsPlaying("Die"));
        // The scene must still be livello1 at 1.8 s and GameOver by 2.1 s, so the scene change
        // falls between those times.
        Engine.Run(1.8f);
        Assert.Equal("livello1", SceneManager.GetActiveScene().name);
        Engine.Run(0.3f);
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
        Assert.Equal("livello1", PlayerPrefs.GetString("UltimoLivello"));
        // InterstitialAd.shown is a static counter shared by tests, so the check compares it with
        // the value read before death.
        Assert.Equal(shown + 1, InterstitialAd.shown);
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void Pistol_EachTaggedTargetGetsItsEffect()
    {
        PlayerPrefs.SetInt("trovatoFucile", 1);
        Player();
        // Offset by x 0.4 and y 1.2, the shot lands on the left leg and takes 1; moved to y -1.2,
        // the next shot is a headshot that takes 5 more, from 99 to 94.
        Zombie(new Vector3(0.4f, 1.2f, 8));
        Engine.Frame();
        gun.SparaPistola(); Engine.Frame();
        Assert.Equal(99, zombie.Robot_health);
        Assert.True(zombie.hitGambaSX.activeSelf);
        zombie.transform.position = new Vector3(0, -1.2f, 8);
        gun.SparaPistola(); Engine.Frame();
        Assert.Equal(94, zombie.Robot_health);
        Assert.True(zombie.hitHead.activeSelf);
        // The zombie is removed so the next shots reach the pickups placed nearer, at z 3.
        Object.Destroy(zombie.gameObject);

        health.player_health = 20;
        Go("Medikit", "medikit").At(new Vector3(0, 0, 3));
        // A pistol hit on a medikit adds 50 health, here from 20 to 70, and removes the pickup.
        gun.SparaPistola(); Engine.Frame();
        Assert.Equal(70, health.player_health);
        Assert.Null(GameObject.Find("Medikit"));

        Go("Munizioni", "ammoFucile").At(new Vector3(0, 0, 3));
        // Because trovatoFucile was set before Player(), the ammo pickup gives 8 rifle rounds and
        // switches the saved weapon to the rifle.
        gun.SparaPistola(); Engine.Frame();
        Assert.Equal(8, gun.MunizioniFucile);
        Assert.Equal("fucile", PlayerPrefs.GetString("ArmaInUso"));
        Assert.Null(GameObject.Find("Munizioni"));
    }

    [Fact]
    public void Pistol_AmmoWithoutTheRifleIsOnlyTaken()
    {
        Player();
        Go("Munizioni", "ammoFucile").At(new Vector3(0, 0, 3));
        Engine.Frame();
        gun.SparaPistola(); Engine.Frame();
        Assert.Equal(0, gun.MunizioniFucile);
        // The default "pistola" is given because the key may never have been written when the ammo
        // is only taken.
        Assert.Equal("pistola", PlayerPrefs.GetString("ArmaInUso", "pistola"));
        Assert.Null(GameObject.Find("Munizioni"));
    }

    [Fact]
    public void Pistol_MetalGetsADecalAndARigidbodyIsPushed()
    {
        Player();
        gun.metalHit = Prefab("decal").transform;
        gun.MetalSparks = Prefab("sparks").transform;
        var crate = Go("Cassa").At(new Vector3(0, 0, 5));
        // A static friction of 0.2 makes the crate count as metal, so the hit leaves a decal
        // parented to it and a sparks copy in the scene.
        crate.GetComponent<SphereCollider>().material.staticFriction = 0.2f;
        var body = crate.AddComponent<Rigidbody>();
        Engine.Frame();
        gun.SparaPistola(); Engine.Frame();
        Assert.True(body.velocity.z > 0);
        Assert.Equal(crate.transform, GameObject.Find("decal(Clone)").transform.parent);
        Assert.NotNull(GameObject.Find("sparks(Clone)"));
        // With the friction back at 0.6 the second shot must add no decal, so the crate keeps a
        // single child.
        crate.GetComponent<SphereCollider>().material.staticFriction = 0.6f;
        gun.SparaPistola(); Engine.Frame();
        Assert.Single(crate.transform.Cast<Transform>());
    }

    [Fact]
    public void RifleFiresEightRoundsThenFallsBackToAFullPistol()
    {
        PlayerPrefs.SetString("ArmaInUso", "fucile");
        PlayerPrefs.SetInt("munizioniFucile", 8);
        Player();
        Zombie(new Vector3(0, 0, 8));
        Engine.Frame();
        // With the rifle saved as the weapon, its 8 rounds are shown and the pistol shows none.
        Assert.Equal(8, Shown(rifle));
        Assert.Equal(0, Shown(bullets));
        for (int left = 7; left >= 0; left--)
        {
            gun.SparaPistola(); Engine.Frame();
            Assert.Equal(left, Shown(rifle));
            Assert.Equal("fucile", Played(gun));
        }
        // Eight rifle body hits at 9 each take 100 down to 28.
        Assert.Equal(100 - 8 * 9, zombie.Robot_health);
        // A ninth shot with the rifle empty switches back to the pistol and refills it to 6.
        gun.SparaPistola(); Engine.Frame();
        Assert.Equal("pistola", PlayerPrefs.GetString("ArmaInUso"));
        Assert.Equal(6, gun.Munizioni);
        Assert.Equal(6, Shown(bullets));
        Assert.Equal(0, Shown(rifle));
    }

    [Fact]
    public void Rifle_HeadshotAddsTwentyAndMedikitSetsHundred()
    {
        PlayerPrefs.SetString("ArmaInUso", "fucile");
        PlayerPrefs.SetInt("munizioniFucile", 8);
        Player();
        Zombie(new Vector3(0, -1.2f, 8));
        Engine.Frame();
        gun.SparaPistola(); Engine.Frame();
        // One rifle headshot takes the zombie from 100 to 60; the medikit shot after it then sets
        // health to 100 from 50.
        Assert.Equal(60, zombie.Robot_health);
        Object.Destroy(zombie.gameObject);
        health.player_health = 50;
        Go("Medikit", "medikit").At(new Vector3(0, 0, 3));
        gun.SparaPistola(); Engine.Frame();
        Assert.Equal(100, health.player_health);
    }

    [Theory]
    [InlineData("facile", 100, 95)]
    [InlineData("normale", 200, 190)]
    [InlineData("difficile", 300, 0)]
    public void Zombie_HealthByDifficultyAndHeadshotKillsOnDifficile(string difficolta, float start, float afterHeadshot)
    {
        PlayerPrefs.SetString("difficoltà", difficolta);
        Player();
        Zombie(new Vector3(0, -1.2f, 8));
        Engine.Frame();
        Assert.Equal(start, zombie.Robot_health);
        // No frame runs after this shot, so the damage must be applied inside SparaPistola: a
        // headshot takes 5 on facile, 10 on normale and all 300 on difficile.
        gun.SparaPistola();
        Assert.Equal(afterHeadshot, zombie.Robot_health);
    }

    [Fact]
    public void Zombie_DamageByWeapon()
    {
        Player();
        Zombie(new Vector3(0, 0, 8));
        Engine.Frame();
        // The damage pair is read again each frame from PlayerPrefs: (1, 5) by default, (100, 100)
        // once Magnum is set, and (5, 20) once the rifle is chosen, even though Magnum is still 1.
        Assert.Equal((1, 5), (zombie.gun_damage, zombie.gun_damage_Headshot));
        PlayerPrefs.SetInt("Magnum", 1);
        Engine.Frame();
        Assert.Equal((100, 100), (zombie.gun_damage, zombie.gun_damage_Headshot));
        PlayerPrefs.SetString("ArmaInUso", "fucile");
        Engine.Frame();
        Assert.Equal((5, 20), (zombie.gun_damage, zombie.gun_damage_Headshot));
    }

    [Fact]
    public void CrosshairsTurnRedOnHandledTagsOnly()
    {
        Player();
        var mirino = Go("mirino").AddComponent<UnityEngine.UI.Image>();
        var lente = Go("lente").AddComponent<UnityEngine.UI.Image>();
        var hand = Go("Mano");
        // The hand script casts along camera1, so it needs the player's camera to find what the
        // crosshair points at.
        hand.AddComponent<mano>().camera1 = cam.transform;
        var thing = Go("Cosa", "Zombie").At(new Vector3(0, 0, 4));
        Engine.Frame();
        // A "Zombie" tag turns only the mirino red, "volante" turns only the lente red, and any
        // other tag leaves both white.
        Assert.Equal(Color.red, mirino.color);
        Assert.Equal(Color.white, lente.color);
        thing.tag = "volante";
        Engine.Frame();
        Assert.Equal(Color.white, mirino.color);
        Assert.Equal(Color.red, lente.color);
        thing.tag = "Untagged";
        Engine.Frame();
        Assert.Equal(Color.white, lente.color);
    }
}
