using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : EngineTest
{
    [Fact]
    public void TimerCountsDownSavesTheSecondsAndEndsInGameOver()
    {
        int loads = 0;
        SceneManager.LoadScene("Livello2");
        SceneManager.sceneLoaded += _ => loads++;
        dati.SCENE_ACTUAL = "Livello2";
        dati.time_level_2 = 125;
        var text = NewText();
        var timer = Add<TimerScript>(new GameObject(), new { dati, timeText = text });

        Host.Frame(0.7f);
        Assert.Equal("02:04", text.text);
        Assert.Equal(124, dati.time_level_2);
        timer.AggiungiTempo(1000f);
        Assert.Equal("10:00", text.text);

        Host.Frame(700f);
        Assert.Equal("00:00", text.text);
        Assert.Equal(0, dati.time_level_2);
        Assert.Equal(0, loads);
        Host.Frame(0.1f);
        Assert.Equal("GameOver", Active);
        Assert.Equal(1, loads);
        timer.AggiungiTempo(30f);
        Assert.Equal("00:00", text.text);
    }

    [Fact]
    public void TimerOutsideALevelStartsAt300InScaledTimeAndSavesNothing()
    {
        dati.SCENE_ACTUAL = "Intro1";
        var text = NewText();
        Add<TimerScript>(new GameObject(), new { dati, timeText = text });
        Time.timeScale = 0.5f;
        Host.Frame(2f);

        Assert.Equal("04:59", text.text);
        Assert.Equal(new[] { 300, 300, 300 }, new[] { dati.time_level_1, dati.time_level_2, dati.time_level_3 });
    }

    [Fact]
    public void VasesCountOnceEachAndTheLastOpensTheExit()
    {
        SceneManager.LoadScene("Livello1");
        dati.SCENE_ACTUAL = "Livello1";
        dati.totVasi_level_1 = 2;
        var (score, end, clip, water, visual) = (NewText(), NewText(), new AudioClip(), new GameObject(), new GameObject());
        Add<Portale>(new GameObject(), new { dati, portalVisual = visual });
        GameObject Vase()
        {
            var vase = new GameObject();
            vase.AddComponent<AudioSource>();
            Add<VasoScript>(vase, new { dati, punteggioUI = score, messaggioFine = end, clipRottura = clip, water });
            return vase;
        }
        var (first, second) = (Vase(), Vase());
        var player = Player();
        Host.Frame(0.1f);
        Assert.Equal("Vasi: 0/2", score.text);
        Assert.False(water.activeSelf);

        Touch(first, player);
        Touch(first, player);
        Assert.Equal(1, dati.vasi_level_1);
        Assert.Equal("Vasi: 1/2", score.text);
        Assert.Equal(new[] { clip }, first.GetComponent<AudioSource>().played);
        Host.Frame(0.25f);
        Assert.True(first.activeSelf);
        Host.Frame(0.1f);
        Assert.False(first.activeSelf);

        Touch(second, player);
        Assert.Equal(2, dati.vasi_level_1);
        Assert.Equal("", score.text);
        Assert.Equal("Vasi Recuperati !                   Torna all'Oasi ! ", end.text);
        Assert.True(water.activeSelf);
        Assert.True(visual.activeSelf);
    }

    [Fact]
    public void PortalLeadsOnOnlyOnceTheLastVaseHasOpenedIt()
    {
        SceneManager.LoadScene("Livello1");
        dati.SCENE_ACTUAL = "Livello1";
        dati.totVasi_level_1 = 1;
        var portal = new GameObject();
        Add<Portale>(portal, new { dati, portalVisual = new GameObject() });
        var vase = new GameObject();
        Add<VasoScript>(vase, new { dati, water = new GameObject() });
        var player = Player();
        Host.Frame(0.1f);

        Touch(portal, player);
        Assert.Equal("Livello1", Active);
        Assert.Equal("Livello1", dati.SCENE_ACTUAL);

        Touch(vase, player);
        Touch(portal, player);
        Assert.Equal("Intro2", Active);
        Assert.Equal("Livello2", dati.SCENE_ACTUAL);
    }

    [Fact]
    public void Portal2LeadsToIntro3ThenFinishesTheGameWithTheMenuSummary()
    {
        SceneManager.sceneLoaded += scene =>
        {
            if (scene.name == "MainMenu") Add<MenuPrincipale>(new GameObject(), new { dati });
        };
        void Enter(string level)
        {
            SceneManager.LoadScene(level);
            dati.SCENE_ACTUAL = level;
            var portal = new GameObject();
            Add<Portale2>(portal, new { dati });
            Touch(portal, Player());
        }

        Enter("Livello2");
        Assert.Equal("Intro3", Active);
        Assert.Equal("Intro3", dati.SCENE_ACTUAL);

        (dati.time_level_1, dati.time_level_2, dati.time_level_3) = (100, 120, 50);
        Enter("Livello3");
        Assert.Equal("MainMenu", Active);
        Assert.True(dati.giocoFinito);
        Host.Frame(0.1f);
        Assert.Equal(new[] { "COMPLIMENTI! GIOCO FINITO", "Livello 1: 100s", "Livello 2: 120s", "Livello 3: 50s", "TEMPO TOTALE: 270s", "Rigioca", "Esci" }, Drawn());
    }

    [Theory]
    [InlineData(typeof(MonetaScript), 1, 0.4f)]
    [InlineData(typeof(LingottoScript), 50, 0.7f)]
    public void PickupLandingOnTheTotalEnablesTheKey(Type pickup, int value, float delay)
    {
        dati.SCENE_ACTUAL = "Livello2";
        dati.totMonete_level_2 = 2 * value;
        var (score, end, model, key, stone) = (NewText(), NewText(), new GameObject(), new GameObject(), new GameObject());
        key.AddComponent<Collider>();
        stone.AddComponent<Collider>();
        Add<ChiaveLivello2>(key, new { modelloVisivo = model });
        GameObject Pickup()
        {
            var p = new GameObject();
            Add(p, pickup, new { dati, punteggio = score, fineGioco = end });
            return p;
        }
        var (first, second) = (Pickup(), Pickup());
        var player = Player();
        Host.Frame(0.1f);

        Touch(first, stone);
        Assert.Equal(0, dati.monete_level_2);
        Touch(first, player);
        Touch(first, player);
        Assert.Equal($"Monete: {value}/{2 * value}", score.text);
        Assert.False(model.activeSelf);

        Touch(second, player);
        Assert.Equal("", score.text);
        Assert.Equal("Livello completato !                Cerca la chiave !", end.text);
        Assert.True(model.activeSelf);
        Assert.True(key.GetComponent<Collider>().enabled);
        Host.Frame(delay - 0.05f);
        Assert.True(first.activeSelf);
        Host.Frame(0.1f);
        Assert.False(first.activeSelf);
    }

    [Theory]
    [InlineData(typeof(MonetaScript))]
    [InlineData(typeof(LingottoScript))]
    public void PickupPastTheTotalLeavesTheKeyOff(Type pickup)
    {
        dati.SCENE_ACTUAL = "Livello2";
        dati.monete_level_2 = dati.totMonete_level_2;
        var (model, key, p) = (new GameObject(), new GameObject(), new GameObject());
        key.AddComponent<Collider>();
        Add<ChiaveLivello2>(key, new { modelloVisivo = model });
        Add(p, pickup, new { dati });
        var player = Player();
        Host.Frame(0.1f);

        Touch(p, player);
        Assert.False(model.activeSelf);
    }

    [Fact]
    public void KeyOnceEnabledMovesThePlayerThere()
    {
        var (text, model, clip, key) = (NewText(), new GameObject(), new AudioClip(), new GameObject());
        var collider = key.AddComponent<Collider>();
        var audio = key.AddComponent<AudioSource>();
        var chiave = Add<ChiaveLivello2>(key, new { fineGioco = text, modelloVisivo = model, clip, coordinateDestinazione = new Vector3(5, 2, 9) });
        var player = Player();
        Host.Frame(0.1f);
        Assert.False(model.activeSelf);
        Assert.False(collider.enabled);

        Touch(key, player);
        Assert.Equal(default, player.transform.position);
        Assert.Null(text.text);

        chiave.AbilitaChiave();
        Assert.True(model.activeSelf);
        Assert.True(collider.enabled);
        Touch(key, player);
        Assert.Equal(new Vector3(5, 2, 9), player.transform.position);
        Assert.True(player.GetComponent<CharacterController>().enabled);
        Assert.Equal("Ecco l'Astrolabio !", text.text);
        Assert.Equal(new[] { clip }, audio.played);
    }

    [Fact]
    public void SignShowsOnEnterAndHidesOnExitOrAfterItsTime()
    {
        var (popup, text, sign) = (new GameObject(), NewText(), new GameObject());
        Add<Cartello>(sign, new { popupPergamena = popup, testoPergamena = text, testoDaMostrare = "Benvenuto", tempoVisualizzazione = 10f });
        var player = Player();
        Host.Frame(0.1f);
        Assert.False(popup.activeSelf);

        Touch(sign, player);
        Assert.True(popup.activeSelf);
        Assert.Equal("Benvenuto", text.text);
        Host.Frame(6f);
        sign.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
        Assert.False(popup.activeSelf);
        Assert.Equal("", text.text);

        Touch(sign, player);
        Host.Frame(6f);
        Assert.True(popup.activeSelf);
        Host.Frame(4.1f);
        Assert.False(popup.activeSelf);
    }

    [Fact]
    public void SignWithoutItsPopupShowsNothing()
    {
        var (text, sign) = (NewText(), new GameObject());
        Add<Cartello>(sign, new { testoPergamena = text, testoDaMostrare = "Benvenuto" });
        Host.Frame(0.1f);

        Touch(sign, Player());
        Assert.Null(text.text);
    }
}
