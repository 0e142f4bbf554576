/*
 * Exercises the story-mode scripts: using things by looking at them, the struggle and car
 * minigames, the countdowns, trigger zones and small animator, sound and link helpers. Each test
 * builds just the objects a script reads, steps the engine and checks panels, PlayerPrefs,
 * animator bools, played clips and the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoryTests : SceneTest
{
    [Fact]
    public void HandUsesWhatItLooksAt()
    {
        Player(pos: new Vector3(0, 0, -10));
        var hand = Go("Mano").AddComponent<mano>();
        hand.gameObject.AddComponent<AudioSource>();
        hand.Medikit = Clip("medikit");
        // The hand looks from its own "Occhio" transform at the origin, facing +z, not from the
        // player, which stands 10 units behind.
        hand.camera1 = Go("Occhio").transform;
        // Each pair maps an object tag to the name of the mano field holding that tag's panel.
        var panels = new[] { ("beretta", "preTut"), ("fucile", "fucilePanel"), ("autorotta", "autorottaPanel"),
            ("sbirroMorto", "sbirroPanel"), ("femminaMorta", "femminaMortaPanel"), ("cruscotto", "cruscottoPanel"),
            ("parasole", "parasolePanel"), ("volante", "volantePanel"), ("portabar", "portabarPanel"),
            ("nientechiave", "nientechiavePanel"), ("mortachiave", "mortachiavePanel") };
        foreach (var (tag, field) in panels)
        {
            var panel = Go(field, active: false);
            // The panel is set by reflection through the field name, so a renamed field makes
            // GetField return null and SetValue throw.
            typeof(mano).GetField(field).SetValue(hand, panel);
            // Each thing stands 3 units in front of the eye, and UsaMano must open its panel at
            // once. The thing is then destroyed, and a frame is run so it is gone before the next
            // one is placed.
            var thing = Go(tag, tag).At(new Vector3(0, 0, 3));
            hand.UsaMano();
            Assert.True(panel.activeSelf, tag);
            Object.Destroy(thing);
            Engine.Frame();
        }
        // Looking at the rifle equips it, marks it found and stores 8 rifle bullets.
        Assert.Equal("fucile", PlayerPrefs.GetString("ArmaInUso"));
        Assert.Equal((1, 8), (PlayerPrefs.GetInt("trovatoFucile"), PlayerPrefs.GetInt("munizioniFucile")));
        // The medikit heals 50, from 60 to 110, with no cap at 100. It also removes the kit and
        // plays its sound.
        health.player_health = 60;
        Go("Kit", "medikit").At(new Vector3(0, 0, 3));
        hand.UsaMano();
        Engine.Frame();
        Assert.Equal(110, health.player_health);
        Assert.Null(GameObject.Find("Kit"));
        Assert.Equal("medikit", Played(hand));
        // Using the car loads build index 12.
        Go("Auto", "automobile").At(new Vector3(0, 0, 3));
        hand.UsaMano();
        Engine.Frame();
        Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void StruggleDrainsTapsAndWinsAtThreeHundred()
    {
        Player();
        var fight = Go("liberati").AddComponent<liberarsi>();
        fight.slider = Go("Barra").AddComponent<Slider>();
        fight.audioMorte = Go("Morte", active: false);
        var cop = Go("Sbirro").AddComponent<controllerzombiecop>();
        var copAnim = cop.gameObject.AddComponent<Animator>();
        var end = Go("Fine").AddComponent<finegiococop>();
        end.foundkeyPanel = Go("Chiave");
        // After 1 second the player has lost 3 HP and the struggle timer has fallen to 95, with
        // the slider following it.
        Engine.Run(1);
        Assert.Equal(97, health.player_health, 1);
        Assert.Equal(95, fight.timer, 1);
        Assert.Equal(fight.timer, fight.slider.value, 0);
        Assert.False(end.foundkeyPanel.activeSelf);
        // A tap adds 7: 95 becomes 102.
        fight.incrementaTimer();
        Assert.Equal(102, fight.timer, 1);
        // 299.5 plus one tap passes 300, which wins the struggle and sets the cop's "vittoria"
        // bool.
        fight.timer = 299.5f;
        Engine.Frame();
        fight.incrementaTimer();
        Engine.Frame();
        Assert.True(fight.vittoria);
        Assert.True(copAnim.GetBool("vittoria"));
        // After 1.2 seconds the death sound object is on. By about 2.1 seconds the struggle object
        // is gone, the key panel shows and "chiaveottenuta" is "si".
        Engine.Run(1.2f);
        Assert.True(fight.audioMorte.activeSelf);
        Assert.NotNull(GameObject.Find("liberati"));
        Engine.Run(0.9f);
        Assert.Null(GameObject.Find("liberati"));
        Assert.True(end.foundkeyPanel.activeSelf);
        Assert.Equal("si", PlayerPrefs.GetString("chiaveottenuta"));
    }

    [Fact]
    public void ThreeRightAnswersInARowShowGo()
    {
        var car = Go("Auto").AddComponent<minigamecar>();
        car.GO = Go("Via");
        Engine.Frame();
        Assert.False(car.GO.activeSelf);
        // A wrong answer resets the streak, so this sequence ends on a streak of only two.
        car.giusto(); car.giusto(); car.sbagliato(); car.giusto(); car.giusto();
        Engine.Frame();
        Assert.False(car.GO.activeSelf);
        // A third right answer in a row shows GO.
        car.giusto();
        Engine.Frame();
        Assert.True(car.GO.activeSelf);
    }

    [Fact]
    public void TimersCountDownHideAndEndTheGame()
    {
        var countdown = Go("Tempo").AddComponent<timer>();
        countdown.gameObject.AddComponent<Text>();
        countdown._timer = 10;
        var seconds = Go("Secondi").AddComponent<timerIndietro>();
        seconds.gameObject.AddComponent<Text>();
        seconds.timer = 3;
        var hint = Go("Suggerimento").AddComponent<timeActivated>();
        // One 0.54 second frame leaves 9.46, shown as "09.5": two-digit seconds, one decimal. The
        // 3 second count shows 2.46 as "2", dropping the fraction.
        Engine.Frame(0.54f);
        Assert.Equal("09.5", countdown.GetComponent<Text>().text);
        Assert.Equal("2", seconds.GetComponent<Text>().text);
        // The hint is visible at 1.44 seconds and hidden by 1.54.
        Engine.Run(0.9f);
        Assert.True(hint.gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.False(hint.gameObject.activeSelf);
        // At 9.94 seconds the scene is still unchanged and the short count has stopped at "0".
        // Once the 10 second countdown runs out, "GameOver" is loaded.
        Engine.Run(8.4f);
        Assert.Equal("livello1", SceneManager.GetActiveScene().name);
        Assert.Equal("0", seconds.GetComponent<Text>().text);
        Engine.Run(0.2f);
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StoryTriggersReactToTheirOwnTagOnly()
    {
        // Three trigger spheres of radius 1: the writing and still-zombie triggers at the origin
        // and the final trigger 10 units along x.
        var words = Go("Scritte").At(new Vector3(0, 0, 0), 1, true).AddComponent<colliderscritte>();
        words.scritta1 = Go("Scritta", active: false);
        words.colliderMuro = Go("Muro");
        var still = Go("Fermi").At(new Vector3(0, 0, 0), 1, true).AddComponent<zombie_fermi>();
        still.zobieFermi = Go("ZombieFermi", active: false);
        var final = Go("Finale").At(new Vector3(10, 0, 0), 1, true).AddComponent<colliderZombiefinale>();
        final.pannelloAmmazzaZombie = Go("Ammazza", active: false);
        (final.targetVecchio, final.targetNuovo, final.target) = (Go("Vecchio"), Go("Nuovo", active: false), true);
        // The controls are hidden on the first frame.
        var controls = Go("Disattiva").AddComponent<disattivaComandi>();
        controls.comandi = Go("Comandi");
        var z = Go("Zombie", "Zombie").At(new Vector3(0, 0, 5));
        var p = Go("Player", "Player").At(new Vector3(10, 0, 5));
        Engine.Frame();
        Assert.False(controls.comandi.activeSelf);
        // Zombie in the origin triggers and player in the final one: the test expects nothing to
        // react.
        z.transform.position = Vector3.zero;
        p.transform.position = new Vector3(10, 0, 0);
        Engine.Frame();
        Assert.False(words.scritta1.activeSelf || still.zobieFermi.activeSelf || final.pannelloAmmazzaZombie.activeSelf);
        // Swapping them sets all three off. The origin triggers react to the player and the final
        // one to the zombie.
        z.transform.position = new Vector3(10, 0, 0);
        p.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.True(words.scritta1.activeSelf && still.zobieFermi.activeSelf && final.pannelloAmmazzaZombie.activeSelf);
        // The writing trigger hides the wall. The final trigger swaps the old target for the new
        // one and removes itself.
        Assert.False(words.colliderMuro.activeSelf || final.targetVecchio.activeSelf);
        Assert.True(final.targetNuovo.activeSelf);
        Assert.Null(GameObject.Find("Finale"));
        var scream = Go("Urlo").AddComponent<uro>();
        scream.gameObject.AddComponent<AudioSource>();
        scream.urloZombie = Clip("urlo");
        scream.luci = Go("Luci", active: false);
        // The scream shows the lights and plays its clip at once.
        scream.UrloAttiva();
        Assert.True(scream.luci.activeSelf);
        Assert.Equal("urlo", Played(scream));
    }

    [Fact]
    public void AnimatorBoolsSoundsAndLink()
    {
        var menu = Go("Menu").AddComponent<controMenu>();
        var menuAnim = menu.gameObject.AddComponent<Animator>();
        var gunAnim = Go("Pistola").AddComponent<Animator>();
        var pulses = gunAnim.gameObject.AddComponent<reloadGun>();
        var click = Go("Click").AddComponent<clicksound>();
        click.gameObject.AddComponent<AudioSource>();
        click.clicS = Clip("click");
        Go("Nuovo").AddComponent<newStageUnlock>();
        Engine.Frame();
        Assert.False(menuAnim.GetBool("start"));
        // Each call sets one animator bool, seen after the next frame.
        menu.attivaBool();
        pulses.reload();
        pulses.spara();
        Engine.Frame();
        Assert.True(menuAnim.GetBool("start") && gunAnim.GetBool("rel") && gunAnim.GetBool("spara"));
        // "spara" is cleared within 0.12 seconds while "rel" lasts until somewhere before 0.32.
        Engine.Run(0.12f);
        Assert.True(gunAnim.GetBool("rel"));
        Assert.False(gunAnim.GetBool("spara"));
        Engine.Run(0.2f);
        Assert.False(gunAnim.GetBool("rel"));
        click.ClickSo();
        Assert.Equal("click", Played(click));
        // Application.openedURL records the last URL passed to openLink.
        Go("Link").AddComponent<linkFace>().openLink("https://example.org/pagina");
        Assert.Equal("https://example.org/pagina", Application.openedURL);
    }
}
