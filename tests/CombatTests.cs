using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using Xunit;

public class CombatTests : SceneTest
{
    [Fact]
    public void Job01_PistolFiresSixRoundsClicksWhenEmptyAndReloads()
    {
        Player();
        var z = Zombie(new Vector3(0, 0, 8));
        Engine.Frame();
        for (int left = 5; left >= 0; left--)
        {
            gun.SparaPistola();
            Engine.Frame();
            Assert.Equal(left, gun.Munizioni);
            Assert.Equal(left, Shown(bullets));
            Assert.Equal(left == 0, reload.activeSelf);
        }
        Assert.Equal(94, zombie.Robot_health);
        Assert.True(zombie.hitCorpo.activeSelf);
        Engine.Run(0.25f);
        Assert.False(zombie.hitCorpo.activeSelf);
        gun.SparaPistola();
        Assert.Equal("vuota", Played(gun));
        gun.RicaricaPistola();
        Engine.Frame();
        Assert.Equal(6, gun.Munizioni);
        Assert.Equal(6, Shown(bullets));
        Assert.Equal("ricarica", Played(gun));
    }

    [Fact]
    public void Job08_PlayerDiesPlaysDieShowsTheAdAndLoadsGameOver()
    {
        PlayerPrefs.SetFloat("HPplayer", 260);
        Player();
        Engine.Frame();
        Assert.Equal(200, health.player_health);
        Assert.Equal("200", health.HP.text);
        int shown = InterstitialAd.shown;
        health.player_health = -5;
        Engine.Frame();
        Assert.Equal("0", health.HP.text);
        Assert.True(GameObject.Find("dannoCristiano2").GetComponent<AudioSource>().enabled);
        Assert.True(cam.GetComponent<Animation>().IsPlaying("Die"));
        Engine.Run(1.8f);
        Assert.Equal("livello1", SceneManager.GetActiveScene().name);
        Engine.Run(0.3f);
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
        Assert.Equal("livello1", PlayerPrefs.GetString("UltimoLivello"));
        Assert.Equal(shown + 1, InterstitialAd.shown);
        Assert.Null(GameObject.Find("Player"));
    }
}
