/*
 * Runs the menu and story screens through a test host and checks where each one leads. Each test
 * loads a screen, sets save data in dati, advances time with Host.Frame, then clicks a drawn
 * button or simulates gamepad or joystick input. It then asserts the active scene,
 * dati.SCENE_ACTUAL, whether vasi_level_1 was reset, and the cursor state.
 */
using System;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class ScreenTests : EngineTest
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MenuNewGameResetsTheDataAndLoadsThePrologue(bool gamepadStart)
    {
        LoadScreen("MainMenu", typeof(MenuPrincipale));
        // A nonzero value makes a reset to 0 observable after the click.
        dati.vasi_level_1 = 4;
        // One frame lets the menu draw its buttons before Drawn is read.
        Host.Frame(0.1f);
        Assert.Equal(new[] { "Nuova partita", "Esci" }, Drawn());

        if (gamepadStart)
        {
            Gamepad.current = new Gamepad();
            Gamepad.current.startButton.Press();
        }
        else Host.Click("Nuova partita");
        Host.Frame(0.1f);

        Assert.Equal("Prologo", Active);
        Assert.Equal("Prologo", dati.SCENE_ACTUAL);
        Assert.Equal(0, dati.vasi_level_1);
    }

    [Fact]
    public void MenuEsciAsksToQuit()
    {
        LoadScreen("MainMenu", typeof(MenuPrincipale));
        Host.Frame(0.1f);
        Host.Click("Esci");
        Host.Frame(0.1f);

        // Quitting only sets the request flag, so the scene stays on MainMenu.
        Assert.True(Application.quitAsked);
        Assert.Equal("MainMenu", Active);
    }

    [Theory]
    [InlineData(typeof(PrologoScript), 3f, "Inizia l'Avventura", "Intro1", true, false)]
    [InlineData(typeof(Intro1Script), 3f, "Entra nell'Oasi", "Livello1", false, false)]
    [InlineData(typeof(Intro2Script), 3f, "Vai al Castello", "Livello2", false, true)]
    [InlineData(typeof(Intro3Script), 3f, "Entra nella Città", "Livello3", false, true)]
    [InlineData(typeof(GameOverScript), 2f, "Torna Al Menu", "MainMenu", true, true)]
    public void ScreenButtonShowsAfterTheWaitAndLeadsOn(Type screen, float wait, string button, string next, bool resets, bool freesCursor)
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        LoadScreen("Schermo", screen);
        dati.vasi_level_1 = 4;
        // Half-second steps until the wait is reached: a wait of 3 gives six frames, ending at
        // 3.0s, and a wait of 2 gives four, with no button drawn yet.
        for (float t = 0; t < wait; t += 0.5f) Host.Frame(0.5f);
        Assert.Empty(Drawn());
        Assert.Equal(freesCursor, Cursor.visible);
        Assert.Equal(freesCursor ? CursorLockMode.None : CursorLockMode.Locked, Cursor.lockState);

        // One more frame past the wait makes the button appear; Click returns true only if it
        // found it.
        Host.Frame(0.5f);
        Assert.True(Host.Click(button));
        Host.Frame(0.5f);

        Assert.Equal(next, Active);
        Assert.Equal(next, dati.SCENE_ACTUAL);
        Assert.Equal(resets ? 0 : 4, dati.vasi_level_1);
        // Only the game-over screen leaves the cursor showing once its button is clicked.
        Assert.Equal(screen == typeof(GameOverScript), Cursor.visible);
    }

    [Theory]
    [InlineData(typeof(PrologoScript), "Intro1")]
    [InlineData(typeof(Intro1Script), "Livello1")]
    [InlineData(typeof(Intro2Script), "Livello2")]
    [InlineData(typeof(Intro3Script), "Livello3")]
    [InlineData(typeof(GameOverScript), "MainMenu")]
    public void JoypadButtonLeavesTheScreenOnlyAfterTheWaitWithANamedPad(Type screen, string next)
    {
        LoadScreen("Schermo", screen);
        void Press(string pad)
        {
            Input.joystickNames = new[] { pad };
            Input.keysDown.Add("joystick button 19");
            Host.Frame(0.5f);
        }

        // The first press lands at 0.5s, too early; six frames then bring the total to 3.5s.
        Press("Pad");
        for (int i = 0; i < 6; i++) Host.Frame(0.5f);
        // An empty joystick name must not count as a pad, even after the wait.
        Press("");
        Assert.Equal("Schermo", Active);

        Press("Pad");
        Assert.Equal(next, Active);
    }
}
