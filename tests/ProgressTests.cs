/*
 * Drives the game's progress scripts through the simulated engine: story and survive zombie waves,
 * the group spawner, the kill counter and its stage unlocks, the best score, end-of-level saving
 * and the game-over buttons. Each test builds only the objects a script references, using the
 * SceneTest helpers. It then advances time with Engine.Run or Engine.Frame and asserts on active
 * flags, PlayerPrefs keys and the active scene. Values one step writes to PlayerPrefs are read
 * back by later steps of the same test, so the order of steps inside a test matters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : SceneTest
{
    [Fact]
    public void StoryWavesOpenTheNextGroupThenTheZoneChange()
    {
        Player();
        // The second group starts inactive and is linked through Next, so it should only appear
        // once the first group has finished its wait.
        var first = Go("Gruppo1").AddComponent<zombieVIvi>();
        var second = Go("Gruppo2", active: false).AddComponent<zombieVIvi>();
        first.Next = second.gameObject;
        // Both waves wait 1 second: the checks at 1.1 seconds fall just past that wait.
        first.tempoDiVia = second.tempoDiVia = 1;
        second.ActionButton = Go("Azione");
        second.ManoButtons = Go("Mano", active: false);
        second.Cambiozona = Go("CambioZona", active: false);
        // The end object carries a disabled targetNewScene child, which the test expects to be
        // enabled once the first group has gone.
        var end = Go("Fine").AddComponent<zombieViviNewscript>();
        end.tempoDiVia = 1;
        var next = Go("Target", parent: end.gameObject).AddComponent<targetNewScene>();
        next.enabled = false;
        next.BottonNext = Go("Avanti", active: false);
        // While this one ZombieAttivo object exists, no wave may advance, so two seconds change
        // nothing.
        var z = Go("Zombie", "ZombieAttivo");
        Engine.Run(2);
        Assert.False(second.gameObject.activeSelf);
        Object.Destroy(z);
        // 1.1 seconds after the last zombie is gone passes the 1 second wait. The first group is
        // destroyed, the second is shown and the end target is enabled.
        Engine.Run(1.1f);
        Assert.True(second.gameObject.activeSelf);
        Assert.Null(GameObject.Find("Gruppo1"));
        Assert.True(next.enabled);
        // The second group holds no zombies, so one more wait finishes it. The action button
        // hides, the hand and zone-change buttons show, the group removes itself and the target
        // shows its next button.
        Engine.Run(1.1f);
        Assert.False(second.ActionButton.activeSelf);
        Assert.True(second.ManoButtons.activeSelf && second.Cambiozona.activeSelf);
        Assert.Null(GameObject.Find("Gruppo2"));
        Assert.True(next.BottonNext.activeSelf);
    }

    [Fact]
    public void LevelEndSavesHealthAndAmmoAndLoadsTheNextScene()
    {
        // The start-of-level saver is added before the player exists. Both are in place by the
        // first frame, when the saver pushes 120 HP and 4 bullets into them.
        var start = Go("Inizio").AddComponent<HpMunizioniSave>();
        start.HPinizioLivello = 120;
        start.MunizioniInizioLivello = 4;
        Go("Salva").AddComponent<salvataggiFinelivello>();
        Player();
        Engine.Frame();
        Assert.Equal(120, health.player_health);
        Assert.Equal(4, gun.Munizioni);
        // "livello1" is the scene name the SceneTest constructor resets to.
        Assert.Equal("livello1", PlayerPrefs.GetString("UltimoLivello"));
        health.player_health = 77;
        gun.Munizioni = 3;
        // The save is written as a float for HP and an int for ammo, so it must be read back with
        // the same PlayerPrefs getters.
        GameObject.Find("Salva").GetComponent<salvataggiFinelivello>().SaveFinelv();
        Assert.Equal((77f, 3), (PlayerPrefs.GetFloat("HPplayer"), PlayerPrefs.GetInt("Munizioni")));
        gun.Munizioni = 2;
        // A targetNewScene on its own also stores the current ammo on its first frame: 2 here,
        // replacing the 3 saved above.
        var next = Go("Target").AddComponent<targetNewScene>();
        next.BottonNext = Go("Avanti", active: false);
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("Munizioni"));
        Assert.True(next.BottonNext.activeSelf);
        // CambiaScena takes a build index, and the new scene is only active after the next frame.
        next.CambiaScena(5);
        Engine.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SurviveWavesReplaceAnEmptyGroup()
    {
        // The wave prefab holds one zombie, so each copy brings exactly one ZombieAttivo object.
        var wave = Prefab("Ondata");
        Go("Zombie", "ZombieAttivo", wave);
        var group = Go("GruppiZombies");
        var mode = group.AddComponent<SurviveMode>();
        // parent is the object the mode removes once its group is empty.
        mode.parent = group;
        mode.ProssimoGruppoZombies = new[] { wave };
        mode.tempoDiVia = 1;
        var z = Go("Zombie", "ZombieAttivo", group);
        Engine.Run(2);
        // count reports the one live zombie under the group.
        Assert.Equal(1, mode.count);
        Object.Destroy(z);
        // 0.9 seconds is short of the 1 second wait; the extra 0.2 seconds passes it.
        Engine.Run(0.9f);
        Assert.NotNull(GameObject.Find("GruppiZombies"));
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("GruppiZombies"));
        // The old group is gone and a single copy of the wave replaces it, so its zombie is the
        // only one tagged.
        Assert.Single(GameObject.FindGameObjectsWithTag("ZombieAttivo"));
        Assert.NotNull(GameObject.Find("Ondata(Clone)"));
    }

    [Fact]
    public void SurviveMode_TheCopiedGroupDestroysItselfNotThePrefab()
    {
        var wave = Prefab("Ondata");
        // Here the mode lives on the prefab itself and names the prefab as both its parent and its
        // next wave.
        var mode = wave.AddComponent<SurviveMode>();
        mode.parent = wave;
        mode.ProssimoGruppoZombies = new[] { wave };
        mode.tempoDiVia = 0.5f;
        Object.Instantiate(wave);
        Engine.Run(0.6f);
        // The copy holds no zombies, so it replaces itself after 0.5 seconds. The expected name
        // shows it cloned the copy, not the prefab: inside the copy its references point at the
        // copy. The prefab must still exist afterwards.
        Assert.NotNull(GameObject.Find("Ondata(Clone)(Clone)"));
        Assert.Null(GameObject.Find("Ondata(Clone)"));
        Assert.True(wave);
    }

    [Fact]
    public void SpawnMakesOneGroupWhenNoneAndTheTargetFollows()
    {
        var wave = Prefab("Ondata");
        Go("Zombie", "ZombieAttivo", wave);
        // The spawner should create one group from the wave only when no group is present; the
        // group is expected to be named "GruppiZombies".
        Go("Spawn").AddComponent<SpawnGruppi>().gruppodacreare = wave;
        var delay = Go("Ritardo").AddComponent<retardoSpawn>();
        delay.target = Go("Bersaglio", active: false);
        // The delayed target must still be hidden at 0.4 seconds and shown by 0.6.
        Engine.Run(0.4f);
        Assert.Single(GameObject.FindGameObjectsWithTag("ZombieAttivo"));
        Assert.NotNull(GameObject.Find("GruppiZombies"));
        Assert.False(delay.target.activeSelf);
        Engine.Run(0.2f);
        Assert.True(delay.target.activeSelf);
    }

    /// <summary>
    /// The kill count is shown in a Text on the counter's own object and the level in a separate
    /// label. The three flags choose which stage's threshold and unlock apply.
    /// </summary>
    countKilled Counter(bool shop = false, bool pub = false, bool colosseo = false)
    {
        var k = Go("Uccisi").AddComponent<countKilled>();
        k.gameObject.AddComponent<Text>();
        k.level = Go("Livello").AddComponent<Text>();
        k.NewZonePanel = Go("NuovaZona", active: false);
        (k.shopStage, k.pubStage, k.Colosseo) = (shop, pub, colosseo);
        return k;
    }

    [Fact]
    public void KillsShowLevelsAndFortyEndTheShopStage()
    {
        // kill0 zeroes the stored count on the first frame, so 12 is shown as 0.
        PlayerPrefs.SetInt("zombieUccisi", 12);
        Go("Azzera").AddComponent<kill0>();
        var k = Counter(shop: true);
        Engine.Frame();
        Assert.Equal("0", k.GetComponent<Text>().text);
        Assert.Equal("1", k.level.text);
        PlayerPrefs.SetInt("zombieUccisi", 25);
        Engine.Frame();
        Assert.Equal("25", k.GetComponent<Text>().text);
        // 25 kills shows level 3 and sets the difficulty to "facile".
        Assert.Equal("3", k.level.text);
        Assert.Equal("facile", PlayerPrefs.GetString("difficoltà"));
        // In the shop stage, 40 kills reaches level 5 and unlocks "pub" at once. The pause and the
        // panel come only after about 2 seconds: not at 1.9, but by 2.1.
        PlayerPrefs.SetInt("zombieUccisi", 40);
        Engine.Run(1.9f);
        Assert.Equal("5", k.level.text);
        Assert.Equal(1, PlayerPrefs.GetInt("pub"));
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.2f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(k.NewZonePanel.activeSelf);
        // resume undoes the pause: time runs again and the panel hides.
        k.resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(k.NewZonePanel.activeSelf);
        // resetZombieKilled clears the stored count on its first frame.
        Go("Reset").AddComponent<resetZombieKilled>();
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("zombieUccisi"));
    }

    [Theory]
    [InlineData(true, false, 60, "7", "colosseo", "normale")]
    [InlineData(false, true, 90, "10", "PuoiMagnum", "difficile")]
    public void CountKilled_LaterStagesUnlockAtTheirThreshold(bool pub, bool colosseo, int kills, string level, string unlock, string difficolta)
    {
        var k = Counter(pub: pub, colosseo: colosseo);
        PlayerPrefs.SetInt("zombieUccisi", kills - 1);
        Engine.Frame();
        // One kill below the threshold, nothing is unlocked yet.
        Assert.Equal(0, PlayerPrefs.GetInt(unlock));
        Assert.Equal(difficolta, PlayerPrefs.GetString("difficoltà"));
        PlayerPrefs.SetInt("zombieUccisi", kills);
        Engine.Run(2.1f);
        Assert.Equal(level, k.level.text);
        Assert.Equal(1, PlayerPrefs.GetInt(unlock));
        Assert.True(k.NewZonePanel.activeSelf);
    }

    [Theory]
    [InlineData(7, 5, 7, true)]
    [InlineData(3, 5, 5, false)]
    public void BestScoreIsShownAndBeatenByTheKills(int kills, int best, int saved, bool record)
    {
        PlayerPrefs.SetInt("zombieUccisi", kills);
        PlayerPrefs.SetInt("BestScore", best);
        var b = Go("Best").AddComponent<bestScore>();
        b.Bestscore = Go("Testo").AddComponent<Text>();
        b.newRecordPanel = Go("Record", active: false);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(saved.ToString(), b.Bestscore.text);
        Assert.Equal(saved, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(record, b.newRecordPanel.activeSelf);
    }

    /// <summary>
    /// Seeds a saved state unlike any reset value: 20 HP, the rifle, 1 bullet and the rifle found.
    /// This way each button's reset can be told apart.
    /// </summary>
    gameOver GameOverScreen(string last)
    {
        PlayerPrefs.SetString("UltimoLivello", last);
        PlayerPrefs.SetFloat("HPplayer", 20);
        PlayerPrefs.SetString("ArmaInUso", "fucile");
        PlayerPrefs.SetInt("Munizioni", 1);
        PlayerPrefs.SetInt("trovatoFucile", 1);
        var g = Go("GameOver").AddComponent<gameOver>();
        Engine.Frame();
        return g;
    }

    /// <summary>
    /// A reload must load the named scene with the given HP, the pistol and 6 bullets.
    /// </summary>
    void AssertReloaded(string scene, float hp)
    {
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(hp, PlayerPrefs.GetFloat("HPplayer"));
        Assert.Equal("pistola", PlayerPrefs.GetString("ArmaInUso"));
        Assert.Equal(6, PlayerPrefs.GetInt("Munizioni"));
    }

    [Fact]
    public void GameOverButtonsResetAndReloadAfterTheirDelay()
    {
        // RestartLevel reloads on the very next frame with 100 HP.
        GameOverScreen("livello3").RestartLevel();
        Engine.Frame();
        AssertReloaded("livello3", 100);
        // The reward restart waits between 0.4 and 0.6 seconds and gives 150 HP. Until then the
        // scene is still the one loaded by the step before.
        GameOverScreen("livello4").RestarRicompensa();
        Engine.Run(0.4f);
        Assert.Equal("livello3", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        AssertReloaded("livello4", 150);
        // The no-reward restart reloads within 1.1 seconds with 100 HP.
        GameOverScreen("livello5").RestarNoRicompensa();
        Engine.Run(1.1f);
        AssertReloaded("livello5", 100);
        // Continue waits between 6.9 and 7.1 seconds. It keeps the rifle found, which LoadMenu
        // then clears while going to build index 0.
        GameOverScreen("livello6").ContinueGame();
        Engine.Run(6.9f);
        Assert.Equal("livello5", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        AssertReloaded("livello6", 100);
        Assert.Equal(1, PlayerPrefs.GetInt("trovatoFucile"));
        GameOverScreen("livello6").LoadMenu();
        Engine.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, PlayerPrefs.GetInt("trovatoFucile"));
    }

    [Fact]
    public void GameOver_ContinueDoesNothingWithNoLevelSaved()
    {
        // "niente" is not a level the game loads. Even after 8 seconds the scene stays "livello1"
        // and the seeded 20 HP is not reset.
        GameOverScreen("niente").ContinueGame();
        Engine.Run(8);
        Assert.Equal("livello1", SceneManager.GetActiveScene().name);
        Assert.Equal(20, PlayerPrefs.GetFloat("HPplayer"));
    }
}
