/*
 * Drives the menu, credits, game-over and loading scripts through the host's text commands, then
 * checks what they print, draw or load. Each test builds a level as command text, runs frames,
 * sends clicks or messages, and then inspects Scene.Run's output, the recorded draws or
 * Application.loadedLevelName. Saved preferences go to a separate temp file chosen through
 * PLAYERPREFS_FILE. Tests run one at a time, and a later Run call continues the scene left by the
 * one before it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Added to scenes whose buttons load levels, so that a LOADLEVELSYNC-tagged object with
    /// LoadLevelWithProgressBar exists when a button is clicked.
    /// </summary>
    const string Loader = "object loader tag=LOADLEVELSYNC\nadd loader LoadLevelWithProgressBar\n";

    /// <summary>
    /// Builds a MainMenu level whose menu object runs the given script with all four button
    /// textures, plus the loader. It runs one frame so the GUI exists before any click.
    /// </summary>
    static string Menu(string script)
    {
        return "level MainMenu\nobject menu\nadd menu " + script +
               " NewGame=texture:NewGame Continue=texture:Continue Credits=texture:Credits MoreApps=texture:MoreApps\n" + Loader + "frames 1\n";
    }

    /// <summary>
    /// Clicks one button, then runs two frames. In the first test, those two frames are enough for
    /// both the Loading label and the Intro load to appear.
    /// </summary>
    static string Press(string script, string button)
    {
        return Scene.Run(Menu(script) + "click " + button + "\nframes 2");
    }

    [Fact]
    public void MainMenuNewGameShowsLoadingAndLoadsIntro()
    {
        string output = Press("MainMenu", "NewGame");
        Assert.True(Scene.Drew("Label", "Loading ..."));
        Assert.Contains("level loaded Intro", output);
        Assert.Equal("Intro", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuContinueLoadsIntroWhenNothingIsSaved()
    {
        // The new temp path has no file behind it, so nothing is saved and Continue falls back to
        // Intro.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Scene.TempFile("prefs.txt"));
        Assert.Contains("level loaded Intro", Press("MainMenu", "Continue"));
    }

    [Fact]
    public void MainMenuMoreAppsAndCredits()
    {
        Assert.Contains("OpenURL http://www.studio.example/products.htm", Press("MainMenu", "MoreApps"));
        Assert.Contains("level loaded Credits", Press("MainMenu", "Credits"));
    }

    [Fact]
    public void SaveLevelIsWhatContinueLoadsInALaterRun()
    {
        string saved = Scene.TempFile("prefs.txt");
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", saved);
        Scene.Run("level DesertCity\nobject saver\nadd saver SaveLevel\nframes 1");
        // Copying the file that SaveLevel wrote in DesertCity to a new path acts as a later run
        // reading that save.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Scene.TempFile("prefs.txt", saved));
        Assert.Contains("level loaded DesertCity", Press("MainMenu", "Continue"));
    }

    [Fact]
    public void MainMenuNewButtons()
    {
        string output = Press("MainMenu_New", "NewGame");
        Assert.True(Scene.Drew("Label", "Loading ..."));
        Assert.Contains("level loaded Intro", output);
        // In MainMenu_New, Continue opens a store page instead of loading a level.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", Press("MainMenu_New", "Continue"));
        // Carriage returns are stripped so that the check for a newline right after the address
        // holds with either line ending.
        Assert.Contains("OpenURL http://www.studio.example\n", Press("MainMenu_New", "MoreApps").Replace("\r", ""));
        Assert.Contains("level loaded Credits", Press("MainMenu_New", "Credits"));
    }

    [Fact]
    public void CreditsCoversTheScreenAndGoesBack()
    {
        string output = Scene.Run("level Credits\nobject credits\nadd credits Credits fn=texture:Picture Back=texture:Back\nframes 1");
        // The picture is drawn from the origin at 1024 by 768.
        Assert.Contains("DrawTexture \"Picture\" (0, 0, 1024, 768)", output);
        Assert.Contains("level loaded MainMenu", Scene.Run("click Back\nframes 1"));
    }

    [Fact]
    public void GameOverDrawsItsEndAndExits()
    {
        Scene.Run("level GameOver\nobject over\nadd over GameOver Credits=texture:End\n" + Loader + "frames 1");
        Assert.True(Scene.Drew("DrawTexture", "End"));
        Assert.True(Scene.Drew("Label", "This story will continue . . ."));
        // Exit has no texture given to it, and two frames let the load back to MainMenu finish.
        Assert.Contains("level loaded MainMenu", Scene.Run("click Exit\nframes 2"));
    }

    [Fact]
    public void LoadLevelWithProgressBarLoadsAndItsPauseMenuExitsOrResumes()
    {
        // A LoadLevel message is acted on in a later frame, so the next single frame shows
        // OrkForest2 loaded.
        Scene.Run(Scene.Hud + "frames 1\nsend loader LoadLevel OrkForest2");
        Assert.Contains("level loaded OrkForest2", Scene.Run("frames 1"));

        Scene.Run(Scene.Hud + "frames 1\nsend inv setShowPauseMenu 1\nframes 1\nclick Resume\nframes 2");
        Assert.False(Scene.Script<Player_Inventory>("inv").showPauseMenu);
        Assert.False(Scene.Drew("Button", "Resume"));

        // This continues the Hud scene from the previous Run. Exit goes through the loader, so
        // Loading is drawn before MainMenu loads.
        Scene.Run("send inv setShowPauseMenu 1\nframes 1\nclick Exit");
        string output = Scene.Run("frames 2");
        Assert.True(Scene.Drew("Label", "Loading ..."));
        Assert.Contains("level loaded MainMenu", output);
    }

    [Fact]
    public void MoveGroundMainMenuMovesAlongZAndWrapsAt350()
    {
        // Fifteen frames take z from 340 to 345, about a third of a unit per frame.
        Scene.Run("level MainMenu\nobject ground at=0,0,340\nadd ground MoveGroundMainMenu\nframes 15");
        Assert.Equal(345, GameObject.Find("ground").transform.position.z, 2);
        // Starting just under 350, one more frame passes 350, and the position wraps back to 0.
        Scene.Run("move ground 0,0,349.9\nframes 1");
        Assert.Equal(0, GameObject.Find("ground").transform.position.z, 2);
    }
}
