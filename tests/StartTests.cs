/*
 * Tests game startup: the first test seeds saved preferences before creating the manager and
 * checks that they are restored and defaults are written, and the second runs the program twice to
 * check that a returning player lands on the main menu.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void J1_StartUpAndSaveRestore()
    {
        PlayerPrefs.SetInt("levelvalue", 7);
        PlayerPrefs.SetInt("GolfValue", 2);
        PlayerPrefs.SetInt("secret3", 1);
        PlayerPrefs.SetInt("tort5", 1);
        PlayerPrefs.SetInt("ScrollSpeed", 1);
        GameManagerWorld manager = Manager();
        Canvas(true);
        // Steps the host twice before reading state, so the assertions see the manager after
        // startup.
        Host.Step(2);
        Assert.Equal(7, manager.GetCompletedLevelCounter());
        Assert.Contains(6, manager.GetSecrets());
        Assert.Contains(5, manager.GetTortoises());
        Assert.True(manager.getTrackPadMode());
        Assert.Equal(0, PlayerPrefs.GetInt("tort1"));
        Assert.True(PlayerPrefs.HasKey("LanguageSelected"));
        Assert.Equal("NO", PlayerPrefs.GetString("BackgroundChange"));
    }

    [Fact]
    public void J2_ReturningPlayerGoesToMainMenu()
    {
        Program.Main();
        Assert.Equal(1, PlayerPrefs.GetInt("LanguageSelected"));
        // The second run relies on the LanguageSelected value from the first run persisting across
        // this reset.
        Host.Reset();
        Program.Main();
        Assert.Equal("Main Menu", Host.ActiveScene);
        GameManagerWorld manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerWorld>();
        Assert.Equal(1, manager.language);
        Assert.DoesNotContain(1, manager.GetSecrets());
        Assert.Equal(0, PlayerPrefs.GetInt("secret1"));
    }
}
