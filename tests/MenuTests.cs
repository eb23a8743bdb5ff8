using UnityEngine;
using Xunit;

public class MenuTests
{
    const string Menu = @"
level MainMenu
object menu
add menu MainMenu NewGame=texture:NewGame Continue=texture:Continue Credits=texture:Credits MoreApps=texture:MoreApps
object loader tag=LOADLEVELSYNC
add loader LoadLevelWithProgressBar
frames 1
";

    [Fact]
    public void MainMenuNewGameShowsLoadingAndLoadsIntro()
    {
        string output = Scene.Run(Menu + "click NewGame\nframes 1");
        Assert.True(Scene.Drew("Label", "Loading ..."));
        Assert.Contains("level loaded Intro", output);
        Assert.Equal("Intro", Application.loadedLevelName);
    }
}
