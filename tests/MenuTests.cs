using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void DifficultyChoiceIsSavedAndStartsANewGame()
    {
        var d = Go("Difficolta").AddComponent<sceltadiff>();
        PlayerPrefs.SetString("UltimoLivello", "livello3");
        // Choosing any difficulty also sets UltimoLivello to "niente", so a saved level is dropped
        // and a new game starts.
        d.difficile();
        Assert.Equal("difficile", PlayerPrefs.GetString("difficoltà"));
        Assert.Equal("niente", PlayerPrefs.GetString("UltimoLivello"));
        d.normale();
        Assert.Equal("normale", PlayerPrefs.GetString("difficoltà"));
        d.facile();
        Assert.Equal("facile", PlayerPrefs.GetString("difficoltà"));
    }

    /// <summary>
    /// T must declare public Image fields named zero, uno and due; a missing name makes GetField
    /// return null, and SetValue then throws. The returned array keeps index 0 for zero through 2
    /// for due, matching the option values.
    /// </summary>
    static Image[] Options<T>(out T script) where T : Component, new()
    {
        var g = new GameObject("Opzioni");
        script = g.AddComponent<T>();
        var images = Enumerable.Range(0, 3).Select(i => new GameObject("o" + i).AddComponent<Image>()).ToArray();
        foreach (var (name, i) in new[] { ("zero", 0), ("uno", 1), ("due", 2) })
            typeof(T).GetField(name).SetValue(script, images[i]);
        return images;
    }

    /// <summary>
    /// Gives -1 when no option is white; the options that are not chosen are grey.
    /// </summary>
    static int Highlighted(Image[] images) => System.Array.FindIndex(images, i => i.color.Equals(Color.white));

    [Fact]
    public void CameraSpeedIsSavedHighlightedAndSetsTheSensitivity()
    {
        var images = Options<velocitàContr>(out var panel);
        var buttons = Go("Velocita").AddComponent<controllerSpeed>();
        Engine.Frame();
        // With no speed saved, the middle option 1 is highlighted.
        Assert.Equal(1, Highlighted(images));
        buttons.lento();
        Engine.Frame();
        Assert.Equal(0, Highlighted(images));
        Assert.Equal(Color.grey, images[2].color);
        // A new MouseLook is added after each choice so that its first frame sees the saved speed:
        // slow gives sensitivityX 14 and fast gives sensitivityY 16.
        var slow = Go("Lenta").AddComponent<MouseLook>();
        Engine.Frame();
        Assert.Equal(14, slow.sensitivityX);
        buttons.veloce();
        Engine.Frame();
        Assert.Equal(2, Highlighted(images));
        var fast = Go("Veloce").AddComponent<MouseLook>();
        Engine.Frame();
        Assert.Equal(16, fast.sensitivityY);
        panel.regolaVelocitàContr(1);
        // The last button press writes 1 whatever the panel was set to just before.
        buttons.normale();
        Assert.Equal(1, PlayerPrefs.GetInt("VelocitàCamera"));
    }

    [Fact]
    public void MouseLook_SlowSensitivityHasAFloor()
    {
        PlayerPrefs.SetInt("VelocitàCamera", 0);
        var look = Go("Camera").AddComponent<MouseLook>();
        look.sensitivityX = look.sensitivityY = 0.5f;
        var body = look.gameObject.AddComponent<Rigidbody>();
        Engine.Frame();
        // At speed 0 a sensitivity of 0.5 ends at 0 on X but stops at 0.4 on Y, and the script
        // also freezes the body's rotation.
        Assert.Equal((0f, 0.4f), (look.sensitivityX, look.sensitivityY));
        Assert.True(body.freezeRotation);
    }

    [Fact]
    public void BrightnessIsSavedHighlightedAndLightsUp()
    {
        var images = Options<luminosità>(out var panel);
        var lights = Go("Luci").AddComponent<prefabLuminoisita>();
        lights.luce1 = Go("Luce1", active: false);
        lights.luce2 = Go("Luce2", active: false);
        Engine.Frame();
        // With nothing saved, option 0 is highlighted and both lights stay off; option 2 turns on
        // only luce2, and option 1 turns on luce1.
        Assert.Equal(0, Highlighted(images));
        Assert.False(lights.luce1.activeSelf || lights.luce2.activeSelf);
        panel.regolaLuminosita(2);
        Engine.Frame();
        Assert.Equal(2, Highlighted(images));
        Assert.True(lights.luce2.activeSelf);
        Assert.False(lights.luce1.activeSelf);
        panel.regolaLuminosita(1);
        Engine.Frame();
        Assert.Equal(1, Highlighted(images));
        Assert.True(lights.luce1.activeSelf);
    }

    [Fact]
    public void LookTurnsYawAndClampsPitchPlayerLookStopsAtItsLimit()
    {
        var look = Go("Camera").AddComponent<MouseLook>();
        var player = Go("Player").AddComponent<MouseLookPlayer>();
        Input.axes["Mouse X"] = 1;
        Input.axes["Mouse Y"] = 2;
        Engine.Frame();
        // One frame with Mouse X 1 and Mouse Y 2 turns the yaw to 15 and the pitch to 330, that is
        // -30; further input stops the pitch at 300, that is -60.
        Assert.Equal(15, look.transform.localEulerAngles.y, 2);
        Assert.Equal(330, look.transform.localEulerAngles.x, 2);
        Engine.Run(0.2f);
        Assert.Equal(300, look.transform.localEulerAngles.x, 2);
        Input.axes["Mouse Y"] = 0;
        Engine.Run(0.2f);
        // The player's yaw holds at 45 however long Mouse X stays at 1, and one frame at -1 brings
        // it back to 30.
        Assert.Equal(300, player.transform.localEulerAngles.x, 2);
        Assert.Equal(45, player.transform.localEulerAngles.y, 2);
        Input.axes["Mouse X"] = -1;
        Engine.Frame();
        Assert.Equal(30, player.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void SurviveUnlockShowsItsButtonAndUnlockedZonesShowTheirOther()
    {
        var unlock = Go("Sblocca").AddComponent<salvaSurvive>();
        var survive = Go("Survive").AddComponent<ActiveSurvive>();
        survive.On = Go("On");
        survive.Off = Go("Off");
        var zones = Go("Zone").AddComponent<scetazonaSurvivor>();
        (zones.pub, zones.pub1, zones.colo, zones.colo1) = (Go("pub"), Go("pub1"), Go("colo"), Go("colo1"));
        Engine.Frame();
        // With nothing unlocked, Off and the pub and colo zones show, while On, pub1 and colo1
        // stay hidden.
        Assert.False(survive.On.activeSelf);
        Assert.True(survive.Off.activeSelf);
        Assert.True(zones.pub.activeSelf && zones.colo.activeSelf);
        Assert.False(zones.pub1.activeSelf || zones.colo1.activeSelf);
        unlock.sbloccaSurviveMode();
        // Unlocking and then activating shows On, hides Off and resets UltimoLivello to "niente".
        survive.AttivasurviveMode();
        Assert.True(survive.On.activeSelf);
        Assert.False(survive.Off.activeSelf);
        Assert.Equal("niente", PlayerPrefs.GetString("UltimoLivello"));
        PlayerPrefs.SetInt("pub", 1);
        // Saving pub as 1 swaps pub for pub1, while the colo zone keeps its first form.
        zones.Attivasceltasurv();
        Assert.True(zones.pub1.activeSelf && zones.colo.activeSelf);
        Assert.False(zones.pub.activeSelf);
    }

    /// <summary>
    /// For example, livello2 at build index 2 gives "livello22".
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name + SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void EachLoaderLoadsItsSceneAfterItsDelay()
    {
        // These names fix the build indices: Menù is 0, livello1 is 1, livello2 is 2 and zona3 is
        // 3.
        SceneManager.scenesInBuild.AddRange(new[] { "Menù", "livello1", "livello2", "zona3" });
        var menu = Go("Menu");
        menu.AddComponent<NewGame>().ScenaDaCaricare = "livello2";
        // Indistruttibile keeps the menu object through every load, which the last check confirms.
        menu.AddComponent<Indistruttibile>();
        menu.GetComponent<NewGame>().LaodScena();
        // LaodScena must switch from livello1 to livello2 between 6.9 s and 7.1 s; LaodSurvive(3)
        // loads zona3 within 3.05 s.
        Engine.Run(6.9f);
        Assert.Equal("livello11", Scene);
        Engine.Run(0.2f);
        Assert.Equal("livello22", Scene);
        menu.GetComponent<NewGame>().LaodSurvive(3);
        Engine.Run(3.05f);
        Assert.Equal("zona33", Scene);
        var delay = menu.AddComponent<cambiodelay>();
        delay.CambiaScenaDel(1);
        // CambiaScenaDel(1) loads index 1 between 0.5 s and 0.65 s; newscene and restart load
        // within one frame, restart loading the menu at index 0.
        Engine.Run(0.5f);
        Assert.Equal("zona33", Scene);
        Engine.Run(0.15f);
        Assert.Equal("livello11", Scene);
        menu.AddComponent<newscene>().caricaScena(2);
        Engine.Frame();
        Assert.Equal("livello22", Scene);
        menu.AddComponent<restart>()._restart();
        Engine.Frame();
        Assert.Equal("Menù0", Scene);
        Assert.True(menu);
    }

    [Fact]
    public void OneMusicCopyAtATimeAndNoneInTheMenu()
    {
        var music = Prefab("Musica");
        music.AddComponent<Indistruttibile>();
        Go("Musica").AddComponent<MusicGen>().musica = music;
        // The first frame makes a copy of the music prefab, which has Indistruttibile, so the copy
        // survives the load and one untagged object is left afterwards.
        Engine.Frame();
        GameObject.Find("Musica").GetComponent<MusicGen>().LoadS("livello2");
        Engine.Frame();
        Assert.Equal("livello2", SceneManager.GetActiveScene().name);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"));
        Go("Musica").AddComponent<MusicGen>().musica = music;
        Engine.Frame();
        Engine.Frame();
        // A second MusicGen with a copy already present makes no new one, so only its own object
        // is added and the count is two.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Length);
        Assert.NotNull(GameObject.Find("Musica(Clone)"));
        Go("Menu").AddComponent<MusicaMenu>();
        Engine.Frame();
        // MusicaMenu removes the surviving copy within two frames.
        Engine.Frame();
        Assert.Null(GameObject.Find("Musica(Clone)"));
    }

    [Fact]
    public void LoadingTextAndFadeShowAfterOneAndAHalfSeconds()
    {
        var loading = Go("Caricamento").AddComponent<LoadingText>();
        loading.textLoading = Go("Testo", active: false);
        var fade = Go("Fade").AddComponent<timefade>();
        fade.fade = Go("Nero", active: false);
        Engine.Frame();
        loading.LoadTex();
        // Both the loading text and the fade must stay hidden at 1.4 s and show by 1.6 s.
        Engine.Run(1.4f);
        Assert.False(loading.textLoading.activeSelf || fade.fade.activeSelf);
        Engine.Run(0.2f);
        Assert.True(loading.textLoading.activeSelf && fade.fade.activeSelf);
    }

    /// <summary>
    /// Builds a pause script with its panel and an audio pause script, then runs one frame and
    /// checks that the panel starts hidden.
    /// </summary>
    QuitPause Pause(bool inStage)
    {
        var q = Go("Pausa").AddComponent<QuitPause>();
        q.inStage = inStage;
        q.QuitPausePanel = Go("Pannello");
        Go("Audio").AddComponent<audiopause>();
        Engine.Frame();
        Assert.False(q.QuitPausePanel.activeSelf);
        return q;
    }

    [Fact]
    public void PauseMutesResumeQuitRestartAndMenu()
    {
        var q = Pause(true);
        // Escape is held for one frame and then released; the next frame shows the panel, sets the
        // time scale to 0 and mutes the listener.
        Input.held.Add(KeyCode.Escape);
        Engine.Frame();
        Input.held.Clear();
        Engine.Frame();
        Assert.True(q.QuitPausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        q.PauseEnd();
        Engine.Frame();
        Assert.Equal(1, AudioListener.volume);
        q.bottonePausa();
        Assert.Equal(0, Time.timeScale);
        q.PauseEnd();
        PlayerPrefs.SetString("ArmaInUso", "fucile");
        // Quitting requests an application exit and resets the saved weapon to the pistol.
        q.chiudiGame();
        Assert.True(Application.quitRequested);
        Assert.Equal("pistola", PlayerPrefs.GetString("ArmaInUso"));
        // Restart saves 50 health and loads livello1, and the pause object does not survive the
        // load.
        q.RestartGame();
        Engine.Frame();
        Assert.Equal(50, PlayerPrefs.GetFloat("HPplayer"));
        Assert.Equal("livello1", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("Pausa"));
        q.LoadMenu();
        Engine.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void QuitPause_OutsideAStageEscapeOnlyShowsThePanel()
    {
        var q = Pause(false);
        Input.held.Add(KeyCode.Escape);
        Engine.Frame();
        // Outside a stage, Escape and the pause button show the panel but leave the time scale at
        // 1.
        q.bottonePausa();
        Assert.True(q.QuitPausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // In survive mode the volume stays at 1 even with the time scale at 0.
        GameObject.Find("Audio").GetComponent<audiopause>().IsSurviveMode = true;
        Time.timeScale = 0;
        Engine.Frame();
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MagnumSwitchOnceUnlockedAndTheRightGunShows()
    {
        var locked = Go("Switch").AddComponent<SwitchArma>();
        Engine.Frame();
        // Without the Magnum trick, the switch hides itself on its first frame.
        Assert.False(locked.gameObject.activeSelf);
        Go("Trucco").AddComponent<MagnumTrick>();
        var hint = Go("Suggerimento").AddComponent<toSwitch>();
        hint.switchText = Go("Testo", active: false);
        var sw = Go("Switch").AddComponent<SwitchArma>();
        var guns = Go("Armi").AddComponent<Magnum>();
        guns.pistola = Go("Pistola");
        guns.magnum = Go("Magnum");
        Engine.Frame();
        // With the trick present, the switch and its hint show and the pistol starts out in hand.
        Assert.True(sw.gameObject.activeSelf && hint.switchText.activeSelf);
        Assert.False(guns.magnum.activeSelf);
        // Each press flips between the two guns; the first press also saves Magnum as 1.
        sw.SwithArma();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Magnum"));
        Assert.True(guns.magnum.activeSelf);
        Assert.False(guns.pistola.activeSelf);
        sw.SwithArma();
        Engine.Frame();
        Assert.True(guns.pistola.activeSelf);
    }

    [Fact]
    public void IconsAndShadowsFollowTheWeaponAndStartUpKeys()
    {
        Go("Surv").AddComponent<HaifucileSurv>();
        var rifleOnly = Go("Fucile").AddComponent<haifucile>();
        var rifleIcon = Go("IconaFucile").AddComponent<fucilAttivo>();
        var pistolIcon = Go("IconaPistola").AddComponent<pistolaAttiva>();
        rifleIcon.gameObject.AddComponent<Image>();
        pistolIcon.gameObject.AddComponent<Image>();
        var pistolShade = Go("OmbrePistola").AddComponent<ombrePistola>();
        var rifleShade = Go("OmbreFucile").AddComponent<ombrefucile>();
        Icons(pistolShade.gameObject, 2);
        Icons(rifleShade.gameObject, 2);
        Engine.Frame();
        // HaifucileSurv saves trovatoFucile as 1, so the rifle-only object stays active.
        Assert.Equal(1, PlayerPrefs.GetInt("trovatoFucile"));
        Assert.True(rifleOnly.gameObject.activeSelf);
        // With the pistol in use, its icon and both of its shadows show and the rifle shows none;
        // choosing the rifle swaps them on the next frame.
        Assert.True(pistolIcon.GetComponent<Image>().enabled && Shown(pistolShade.ombre) == 2);
        Assert.False(rifleIcon.GetComponent<Image>().enabled || Shown(rifleShade.ombre) > 0);
        PlayerPrefs.SetString("ArmaInUso", "fucile");
        Engine.Frame();
        Assert.True(rifleIcon.GetComponent<Image>().enabled && Shown(rifleShade.ombre) == 2);
        Assert.False(pistolIcon.GetComponent<Image>().enabled || Shown(pistolShade.ombre) > 0);
        // equipIni resets the saved weapon to the pistol on its first frame.
        Go("Equip").AddComponent<equipIni>();
        Engine.Frame();
        Assert.Equal("pistola", PlayerPrefs.GetString("ArmaInUso"));
        // Once trovatoFucile is 0, a new rifle-only object hides itself.
        PlayerPrefs.SetInt("trovatoFucile", 0);
        var hidden = Go("Fucile2").AddComponent<haifucile>();
        Engine.Frame();
        Assert.False(hidden.gameObject.activeSelf);
    }
}
