/*
 * Tests for the splash and GameSystem on the scenes that Scenes.Register builds. The constructor
 * resets the Engine, gives PlayerPrefs a fresh temp file and registers the scenes. Load asks the
 * SceneManager for a scene and then runs two frames. Each test then clicks objects, dispatches
 * notifications or runs time, and checks which objects exist or what the score texts show.
 */
using System.IO;
using Omen;
using UnityEngine;
using Xunit;

/// <summary>
/// The splash and GameSystem, on the scenes the example builds.
/// </summary>
public class SceneTests
{
    public SceneTests()
    {
        Engine.Reset();
        PlayerPrefs.FilePath = Path.GetTempFileName();
        Scenes.Register();
    }

    static void Load(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene);
        Engine.Frame();
        Engine.Frame();
    }

    [Fact]
    public void SplashLoadsTheGameSceneAfterItsShowTime()
    {
        Load("Copyright");
        // The game scene must not have loaded by 2.8 s and must have loaded by 3.1 s, replacing
        // the splash.
        Engine.Run(2.8f);
        Assert.Null(GameObject.Find("UIMainMenu"));
        Engine.Run(0.3f);
        Assert.NotNull(GameObject.Find("UIMainMenu"));
        Assert.Null(GameObject.Find("Copyright"));
    }

    [Fact]
    public void EnterGameHidesTheMenuAndStartsTheRound()
    {
        Load("NewGame");
        Engine.Click(GameObject.Find("Play"));
        Engine.Run(3);
        Assert.Null(GameObject.Find("UIMainMenu"));
        Assert.NotNull(GameObject.Find("EnemyA"));
    }

    [Fact]
    public void EnterMenuReloadsTheSceneWithOnePool()
    {
        Load("NewGame");
        GameObject menu = GameObject.Find("UIMainMenu");
        NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.DoEnterMenu);
        Engine.Frame();
        Engine.Frame();
        // A destroyed UnityEngine.Object converts to false, so this checks that the old menu was
        // destroyed by the reload.
        Assert.False(menu);
        Assert.NotNull(GameObject.Find("UIMainMenu"));
        Assert.Null(GameObject.Find("AdsAndGameCenter"));
        // The reloaded scene must still hold exactly one active PoolManager.
        Assert.Single(Engine.ActiveObjects(), o => o.name == "PoolManager");
    }

    [Fact]
    public void DoubleScoreVideoBanksTheRoundScoreAgain()
    {
        Load("NewGame");
        Engine.Run(9);
        // The stored total is read before the round as the starting point for the doubled sum.
        int total = GlobalData.SharedInstance()._totalScore;
        Engine.Click(GameObject.Find("Play"));
        Engine.Run(15);
        int round = (int)GlobalData.SharedInstance()._currentScore;
        Assert.True(round > 0);
        Assert.Equal("+" + round, GameObject.Find("CurrentScore").GetComponent<TMPro.TextMeshProUGUI>().text);
        Engine.Click(GameObject.Find("UIDoubleScore"));
        Engine.Run(1);
        // The round's score is added once when the round ends and once more by the video, so a
        // total of 100 and a round of 12 give 124.
        Assert.Equal(total + 2 * round, GlobalData.SharedInstance()._totalScore);
        Assert.Equal((total + 2 * round).ToString(), GameObject.Find("TotalScore").GetComponent<TMPro.TextMeshProUGUI>().text);
    }
}
