/*
 * Tests that play rounds of GameLogic on the objects the game scene joins. Round builds them
 * through BuildRound, runs 0.1 s and then counts OnHeroDead notifications in _deaths. Each test
 * drives the round with StartGame, the replay and ad-continue notifications, and Engine.Run or
 * Engine.Pause. It reads scores from GlobalData and the display text. LevelMaker and PropsManger
 * are also checked on their own against fixed inputs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Omen;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// A round through GameLogic as the game scene joins it: pool and prefabs, EnemyManager,
/// ExploseManager, the hero's Shot, the score display; plus LevelMaker's and PropsManger's rules.
/// </summary>
public class GameplayTests : System.IDisposable
{
    GameLogic _logic;
    GameObject _continue;
    GameObject _result;
    TextMeshProUGUI _scoreText;
    /// <summary>
    /// Counts OnHeroDead notifications received since Round added the listener; RunToDeath waits
    /// for it to grow by one.
    /// </summary>
    int _deaths;

    public GameplayTests()
    {
        Engine.Reset();
        // A new temp file per test gives each test its own stored values.
        PlayerPrefs.FilePath = Path.GetTempFileName();
        Omen.Timer.timeScale = 1;
    }

    public void Dispose()
    {
        // DefaultCenter is shared, so the listener from Round is removed when the test ends.
        NotificationDelegateCenter.DefaultCenter.removeEventListener("OnHeroDead", OnHeroDead);
    }

    /// <summary>
    /// Each prefab is an inactive child of the pool and is listed in ListPrefab.
    /// </summary>
    static GameObject Prefab(GameObject pool, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = pool.transform;
        go.SetActive(false);
        pool.GetComponent<PoolManager>().ListPrefab.Add(go);
        return go;
    }

    /// <summary>
    /// The scene's round, started; withAd adds a mediation whose Unity Ads video loads on the next
    /// frames.
    /// </summary>
    void Round(bool withAd)
    {
        Engine.Build(() => BuildRound(withAd));
        Engine.Run(0.1f);
        // The listener is added only after the built scene has run its first 0.1 s.
        NotificationDelegateCenter.DefaultCenter.addEventListener("OnHeroDead", OnHeroDead);
    }

    void BuildRound(bool withAd)
    {
        var pool = new GameObject("PoolManager");
        pool.AddComponent<PoolManager>();
        Prefab(pool, "Hero").AddComponent<Shot>();
        Prefab(pool, "HeroBullete").AddComponent<Bullete>();
        Prefab(pool, "EnemyA").AddComponent<Enemy>();
        // These prefabs carry no component of their own.
        foreach (string name in new[] { "Explose", "PropA", "PropB", "PropC" })
        {
            Prefab(pool, name);
        }
        new GameObject("InitGame").AddComponent<InitGame>().PoolManager = pool;
        new GameObject("HeroBulletePool");
        new GameObject("DeviceListener").AddComponent<DeviceListener>();

        // The bundle is always present; only withAd gives it a mediation holding a rewarded video.
        var bundle = new GameObject("AdsMediationBundle").AddComponent<AdsMediationBundle>();
        if (withAd)
        {
            var mediation = bundle.gameObject.AddComponent<AdsMediation>();
            var video = bundle.gameObject.AddComponent<UnityAdsRewardedVideo>();
            mediation.ListAdsConfig.Add(new AdsConfigure { AdType = AdsType.RewardedVideo, ListAds = new List<AdsBase> { video } });
            bundle.ListAdsMediation.Add(mediation);
        }

        var score = new GameObject("UILevelScore");
        _scoreText = score.AddComponent<TextMeshProUGUI>();
        score.AddComponent<UILevelScore>().CurScoreText = _scoreText;

        _continue = new GameObject("UIContinue");
        _result = new GameObject("UIGameResult");
        _logic = new GameObject("GameLogic").AddComponent<GameLogic>();
        _logic.gameObject.AddComponent<EnemyManager>();
        _logic.gameObject.AddComponent<ExploseManager>();
        _logic.UIContinue = _continue;
        _logic.UIGameResult = _result;
    }

    void OnHeroDead(Notification data)
    {
        _deaths++;
    }

    static Shot Hero()
    {
        return GameObject.Find("Hero").GetComponent<Shot>();
    }

    static float Score()
    {
        return GlobalData.SharedInstance()._currentScore;
    }

    /// <summary>
    /// Frames until the hero has died once more; enemies need about 8 s to come down to him.
    /// </summary>
    void RunToDeath()
    {
        int deaths = _deaths;
        // Stops at the first new death or after 3600 frames; the assert below fails if the cap is
        // reached first.
        for (int i = 0; i < 60 * 60 && _deaths == deaths; i++)
        {
            Engine.Frame();
        }
        Assert.Equal(deaths + 1, _deaths);
    }

    [Fact]
    public void PlayRowsFallBulletsKillEnemiesAndTheScoreShows()
    {
        Round(false);
        Engine.Run(2);
        // Before StartGame no enemy is active, even after two seconds.
        Assert.Empty(Enemy.Actives);
        _logic.StartGame();
        Engine.Run(0.5f);
        // Bullets already in flight may have hit the centre cell.
        Assert.InRange(Enemy.Actives.Count, 4, 5);
        // The first row is expected at about y 5.5, from 5.4 to 5.6, half a second after it
        // starts.
        Assert.All(Enemy.Actives, e => Assert.InRange(e.transform.position.y, 5.4f, 5.6f));

        Engine.Run(4.5f);
        Assert.True(Hero().IsLife());
        // The display shows the score cut to a whole number, so a score of 12.7 shows as "12".
        Assert.True(Score() > 0);
        Assert.Equal(((int)Score()).ToString(), _scoreText.text);
        // The centre column, right above the hero, was shot away and went back to the pool.
        Assert.DoesNotContain(Enemy.Actives, e => e.transform.position.x == 0 && e.transform.position.y < 2);
        Assert.NotNull(GameObject.Find("HeroBullete"));

        // A pause stops the field, the bullets and the score.
        Engine.Pause(true);
        // These values are read while paused and compared after two more seconds, then movement is
        // checked again once unpaused.
        float y = Enemy.Actives[0].transform.position.y;
        float score = Score();
        Engine.Run(2);
        Assert.Equal(y, Enemy.Actives[0].transform.position.y);
        Assert.Equal(score, Score());
        Engine.Pause(false);
        Engine.Run(0.5f);
        Assert.True(Enemy.Actives[0].transform.position.y < y);
    }

    [Fact]
    public void EnemyAtTheHeroKillsHimOnceAndTheFirstRoundEndsInTheResult()
    {
        Round(true);
        // The total is read before the round so that the death can be shown to add exactly the
        // whole part of the round's score.
        int total = GlobalData.SharedInstance()._totalScore;
        _logic.StartGame();
        RunToDeath();
        Assert.False(Hero().IsLife());
        Assert.True(Score() > 0);
        Assert.Equal(total + (int)Score(), GlobalData.SharedInstance()._totalScore);

        // The field stops and the dead hero raises nothing more.
        float y = Enemy.Actives[0].transform.position.y;
        Engine.Run(3);
        // Three seconds after the death the count is still one.
        Assert.Equal(1, _deaths);
        Assert.Equal(y, Enemy.Actives[0].transform.position.y);
        // StartGame leaves no continue for its first death, ad or not.
        Assert.False(_continue.activeSelf);
        Assert.True(_result.activeSelf);
    }

    [Fact]
    public void AfterReplayADeathOffersTheContinueWhileAnAdIsReady()
    {
        Round(true);
        _logic.StartGame();
        RunToDeath();
        // A replay sets the score to 0, hides the result and revives the hero; the next death is
        // the one that can offer a continue.
        NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnGameReplay);
        Assert.Equal(0, Score());
        Assert.False(_result.activeSelf);
        Assert.True(Hero().IsLife());
        RunToDeath();
        // With an ad loaded, the second death shows the continue instead of the result.
        Assert.True(_continue.activeSelf);
        Assert.False(_result.activeSelf);
    }

    [Fact]
    public void AfterReplayADeathWithNoAdReadyBanksTheScoreAndOpensTheResult()
    {
        Round(false);
        _logic.StartGame();
        RunToDeath();
        NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnGameReplay);
        // The total is read after the replay, so only the second round's score should be added to
        // it.
        int total = GlobalData.SharedInstance()._totalScore;
        RunToDeath();
        Assert.False(_continue.activeSelf);
        Assert.True(_result.activeSelf);
        Assert.Equal(total + (int)Score(), GlobalData.SharedInstance()._totalScore);
    }

    [Fact]
    public void ContinueByAdGivesAFreshFieldAndHeroAndKeepsTheScore()
    {
        Round(true);
        _logic.StartGame();
        RunToDeath();
        NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnGameReplay);
        RunToDeath();
        float score = Score();
        Assert.True(score > 0);

        // Using the continue hides it, clears every enemy and leaves one active hero, while the
        // score is kept.
        NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnLookAdContinue);
        Assert.False(_continue.activeSelf);
        Assert.Empty(Enemy.Actives);
        Assert.True(Hero().IsLife());
        Assert.Single(Engine.ActiveObjects(), o => o.name == "Hero");
        Engine.Run(1);
        // One second later, every new enemy is expected above y 4.9, near the top of the field.
        Assert.All(Enemy.Actives, e => Assert.True(e.transform.position.y > 4.9f));
        Assert.True(Score() >= score);

        // The continue used, the next death goes to the result.
        RunToDeath();
        Assert.True(_result.activeSelf);
        Assert.False(_continue.activeSelf);
    }

    [Fact]
    public void AReloadedSceneKeepsTheFirstPoolAndItsObjects()
    {
        // The registered builder runs when the scene loads; two frames follow each load request.
        Engine.RegisterScene("NewGame", () => BuildRound(false));
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("NewGame");
        Engine.Frame();
        Engine.Frame();
        PoolManager first = PoolManager.SharedInstance;
        GameObject hero = GameObject.Find("Hero");

        // Home: the pool takes its objects back before the scene goes.
        PoolManager.SharedInstance.RecycleAll();
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("NewGame");
        Engine.Frame();
        Engine.Frame();
        // After the reload the first pool is still the shared one, only one pool object is active,
        // and the same Hero object is found.
        Assert.Same(first, PoolManager.SharedInstance);
        Assert.Single(Engine.ActiveObjects(), o => o.GetComponent<PoolManager>() != null);
        Assert.Same(hero, GameObject.Find("Hero"));
    }

    [Fact]
    public void LevelMakerRowsKeepTheBossAndLowLifeRules()
    {
        var maker = new LevelMaker();
        maker.Init();
        var difficult = new LevelMaker.EnemyDifficult();
        // Fixed lives with begin equal to end make every value exact: with hp 10, the low-life
        // enemy gets 10 * 0.5 = 5 and a level-3 boss gets 10 * 2 * 3 = 60.
        difficult._normalEnemyLife._lifeBegin = difficult._normalEnemyLife._lifeEnd = 1;
        difficult._lowLifeEnemy._lifeBegin = difficult._lowLifeEnemy._lifeEnd = 0.5f;
        difficult._bossLife._lifeBegin = difficult._bossLife._lifeEnd = 2;
        var heights = new HashSet<int>();
        for (int i = 0; i < 300; i++)
        {
            // Even passes use level 0, with no boss; odd passes use level 3.
            difficult._genBossLevel = i % 2 == 0 ? 0 : 3;
            // The row starts at x -3 and sits at y 6, with hp 10.
            maker.generateEnemyInfo(10, ref difficult, -3, 6);
            var row = maker.getEnemyInfo().Take(maker.getCurrentEnemyCount()).ToList();
            // The low-life enemy is the one coloured green; each row has exactly one.
            var low = row.Where(e => e.color.Equals(Color.green)).ToList();
            Assert.Single(low);
            Assert.Equal(5, low[0].life);
            if (difficult._genBossLevel == 0)
            {
                Assert.Equal(5, row.Count);
                Assert.All(row, e => Assert.Equal(6, e.pos.y));
                continue;
            }
            // Boss: one column of 2 to 4 stacked entries with hp * 2 * level life, never in the last cell.
            var boss = row.Where(e => e.life == 60).ToList();
            int height = boss.Count;
            heights.Add(height);
            Assert.InRange(height, 2, 4);
            // The other four cells hold one entry each, so a boss of height 3 gives a row of 7.
            Assert.Equal(4 + height, row.Count);
            Assert.Single(boss.Select(e => e.pos.x).Distinct());
            // The boss column lies between -3 and 1.5, so it is never in the fifth cell at x 3.
            Assert.InRange(boss[0].pos.x, -3, 1.5f);
            // Boss entries stack upward 1.5 apart: height 3 gives y 6, 7.5 and 9.
            Assert.Equal(Enumerable.Range(0, height).Select(j => 6 + 1.5f * j), boss.Select(e => e.pos.y));
            Assert.NotEqual(boss[0].pos.x, low[0].pos.x);
        }
        // Level 3 draws heights 2 to 5, and 5 is cut to 4.
        Assert.Equal(new HashSet<int> { 2, 3, 4 }, heights);
    }

    [Fact]
    public void PropsComeEverySixOrSevenRowsAtTheirColumnAboveTheRow()
    {
        Round(false);
        var props = new PropsManger();
        var root = new GameObject("Field").transform;
        // The root sits at y -10, so a local y of 10.6 puts each prop at world y 0.6.
        root.position = new Vector3(0, -10, 0);
        props.initialize();
        var seen = new List<GameObject>();
        var rows = new List<int>();
        for (int row = 1; row <= 60; row++)
        {
            // Each call stands for one new row at start x -3 and y 6.
            props.Update(root, -3, 6);
            foreach (var prop in Engine.ActiveObjects().Where(o => o.name.StartsWith("Prop") && !seen.Contains(o)))
            {
                seen.Add(prop);
                rows.Add(row);
                Assert.Same(root, prop.transform.parent);
                Assert.Equal(10.6f, prop.transform.localPosition.y, 3);
                // A prop lands on one of the five columns, 1.5 apart from -3 to 3.
                Assert.Contains(prop.transform.localPosition.x, new[] { -3f, -1.5f, 0f, 1.5f, 3f });
            }
        }
        // The first comes part way into the interval, the rest 6 or 7 rows apart.
        Assert.InRange(rows[0], 3, 5);
        Assert.All(rows.Zip(rows.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 6, 7));
        // Over 60 rows, with a first prop at row 3 to 5 and gaps of 6 or 7, there are 8 to 10
        // props.
        Assert.InRange(rows.Count, 8, 10);

        // Calling initialize again leaves no prop active.
        props.initialize();
        Assert.DoesNotContain(Engine.ActiveObjects(), o => o.name.StartsWith("Prop"));
    }
}
