using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Omen;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's framework (events, timer, audio player, saved data, helpers) through the screens that
/// use it.
/// </summary>
public class FrameworkTests
{
    public FrameworkTests()
    {
        Engine.Reset();
        // Path.GetTempFileName creates a new empty file, so each test starts with its own
        // PlayerPrefs store.
        PlayerPrefs.FilePath = Path.GetTempFileName();
        Omen.Timer.timeScale = 1;
    }

    /// <summary>
    /// A null or destroyed parent converts to false through Object's bool operator, so the new
    /// object becomes a root.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent ? parent.transform : null;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A value as PlayerPrefs wrote it out: they are read again from their file.
    /// </summary>
    static int Saved(VariableKey key)
    {
        // Assigning FilePath to itself makes PlayerPrefs read the file again. A key that was never
        // written out then gives the fallback -1.
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        return PlayerPrefs.GetInt(key.ToString(), -1);
    }

    /// <summary>
    /// A round as the game scene wires it: pool with a hero, GameLogic with its PopupRate, the rate
    /// popup with its buttons, and a result screen.
    /// </summary>
    static PopupRate Round(out GameObject ratePopup, out GameObject result)
    {
        GameObject rate = null, screen = null;
        PopupRate popupRate = null;
        // The whole round is made inside Engine.Build, and one Engine.Frame follows before the
        // test takes over.
        Engine.Build(() =>
        {
            var pool = Add<PoolManager>("PoolManager");
            pool.ListPrefab.Add(new GameObject("Hero"));
            pool.ListPrefab[0].SetActive(false);
            Add<DeviceListener>("DeviceListener");
            rate = Add<UIUserRate>("UIUserRate").gameObject;
            // Later and Ok are the rate popup's buttons; the test later finds and clicks them by
            // name.
            new GameObject("Later").transform.parent = rate.transform;
            new GameObject("Ok").transform.parent = rate.transform;
            screen = new GameObject("UIGameResult");
            var logic = Add<GameLogic>("GameLogic");
            logic.UIGameResult = screen;
            // PopupRate sits on the GameLogic object and is handed the popup it opens.
            popupRate = logic.gameObject.AddComponent<PopupRate>();
            popupRate.UIUserRate = rate;
        });
        Engine.Frame();
        ratePopup = rate;
        result = screen;
        return popupRate;
    }

    [Fact]
    public void MusicSwitchFlipsSavesAndSwapsTheButtonSprite()
    {
        // Music starts on. One click turns it off, saves 0 and shows MusicCloseBtn; a second click
        // saves 1 and shows MusicOnBtn. The Image is added so Button.image has a sprite to set.
        var menu = Add<UIMainMenu>("UIMainMenu");
        menu.MusicSwitchBtn = Add<Button>("MusicSwitch");
        menu.MusicSwitchBtn.gameObject.AddComponent<Image>();
        GlobalData.SharedInstance()._musicState = true;

        menu.OnClickMusicSwitch();
        Assert.False(GlobalData.SharedInstance()._musicState);
        Assert.Equal(0, Saved(VariableKey.MusicState));
        Assert.Equal("MusicCloseBtn", menu.MusicSwitchBtn.image.sprite.name);

        menu.OnClickMusicSwitch();
        Assert.Equal(1, Saved(VariableKey.MusicState));
        Assert.Equal("MusicOnBtn", menu.MusicSwitchBtn.image.sprite.name);
    }

    [Fact]
    public void UpgradesSpendTheTotalWhenItCoversTheCostElseOpenTheStore()
    {
        GlobalData data = GlobalData.SharedInstance();
        // Trace: a total of 300 at damage level 1. The UIUpgrade click spends 100, leaving 200 and
        // saving level 2. The UIGameResult click spends 200, saving a total of 0 and showing Lv.3
        // with a next cost of 300. Both rate-of-fire clicks then find no funds, so each opens the
        // store and the rate level stays 1.
        data._totalScore = 300;
        data._shotDamageLevel = 1;
        data._shotRateLevel = 1;
        int stores = 0;
        OnNotificationDelegate openStore = n => stores++;
        NotificationDelegateCenter.DefaultCenter.addEventListener(EventsManager.DoOpenStore, openStore);

        UIGameResult result = null;
        Engine.Build(() =>
        {
            var upgrade = Add<UIUpgrade>("UIUpgrade");
            new GameObject("PowerOfFireUpgradeBtn").transform.parent = upgrade.transform;
            new GameObject("RateOfFireUpgradeBtn").transform.parent = upgrade.transform;
            result = Add<UIGameResult>("UIGameResult");
            // Every public Text field of UIGameResult gets a child Text object with the field's
            // name, so each label has a target.
            foreach (var field in typeof(UIGameResult).GetFields().Where(f => f.FieldType == typeof(Text)))
            {
                field.SetValue(result, Add<Text>(field.Name, result.gameObject));
            }
            new GameObject("PowerOfFireUpBtn").transform.parent = result.transform;
            new GameObject("RateOfFireUpBtn").transform.parent = result.transform;
        });
        // UIGameResult wires its buttons on Start, UIUpgrade once its popup animation is done.
        Engine.Run(0.5f);

        Engine.Click(GameObject.Find("PowerOfFireUpgradeBtn"));
        Assert.Equal(200, data._totalScore);
        Assert.Equal(2, Saved(VariableKey.ShotDamageLevel));

        Engine.Click(GameObject.Find("PowerOfFireUpBtn"));
        Assert.Equal(0, Saved(VariableKey.TotalScore));
        Assert.Equal("Lv.3", result.PowerOfFireLevel.text);
        Assert.Equal("300", result.PowerOfFireScore.text);

        Engine.Click(GameObject.Find("RateOfFireUpgradeBtn"));
        Engine.Click(GameObject.Find("RateOfFireUpBtn"));
        NotificationDelegateCenter.DefaultCenter.removeEventListener(EventsManager.DoOpenStore, openStore);
        Assert.Equal(2, stores);
        Assert.Equal(1, data._shotRateLevel);
    }

    [Fact]
    public void RatePopupAfter105SecondsUntilRatedThenTheResultScreen()
    {
        // Cleared because GlobalData is a shared singleton and the popup is expected only while
        // the game is not rated.
        GlobalData.SharedInstance()._isRate = false;
        PopupRate popupRate = Round(out GameObject rate, out GameObject result);
        Assert.False(rate.activeSelf);

        // After 106 seconds, past the 105 in the test name, OnTimeCountOver opens the rate popup
        // instead of the result screen. Later then closes it and shows the result but leaves
        // _isRate false.
        Engine.Run(106, 1);
        NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnTimeCountOver);
        Assert.True(rate.activeSelf);
        Assert.False(result.activeSelf);
        Engine.Run(0.5f);
        Engine.Click(GameObject.Find("Later"));
        Assert.False(rate.activeSelf);
        Assert.True(result.activeSelf);
        Assert.False(GlobalData.SharedInstance()._isRate);

        result.SetActive(false);
        // A second round opens the popup again because the game is still unrated. Ok shows the
        // result and saves IsRate as 1.
        Engine.Run(106, 1);
        NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnTimeCountOver);
        Engine.Run(0.5f);
        Engine.Click(GameObject.Find("Ok"));
        Assert.True(result.activeSelf);
        Assert.Equal(1, Saved(VariableKey.IsRate));

        Engine.Run(106, 1);
        // Once rated, Rate() returns false even after another 106 seconds.
        Assert.False(popupRate.Rate());
    }

    [Fact]
    public void PauseStopsTheGameClockAndResumeRestartsIt()
    {
        GlobalData.SharedInstance()._isRate = false;
        PopupRate popupRate = Round(out GameObject rate, out GameObject result);
        // Trace: 100 seconds of game time, then a 10-second pause with timeScale 0 and deltaTime
        // 0, so Rate() stays false. After resuming, 6 more seconds make 106 of game time and the
        // popup opens.
        Engine.Run(100, 1);

        Engine.Pause(true);
        Assert.Equal(0, Omen.Timer.timeScale);
        Engine.Run(10, 1);
        Assert.Equal(0, Omen.Timer.deltaTime);
        Assert.False(popupRate.Rate());

        Engine.Pause(false);
        Engine.Run(6, 1);
        Assert.True(popupRate.Rate());
        Assert.True(rate.activeSelf);
    }

    [Fact]
    public void SoundsGoThroughAudioManagerToTheirChannels()
    {
        var go = new GameObject("AudioManager");
        var audio = go.AddComponent<AudioManager>();
        go.AddComponent<AudioPlayer>();
        // channelBegin 0 and channelEnd 2 give channels 0 and 1; the end is excluded, as the music
        // sequence 0, 1, 0 shows.
        var config = new[] { new AudioManager.AudioClipConfig { audioName = "click", channelBegin = 0, channelEnd = 2 } };
        audio.loadRes("Default", "Audio", ref config);

        // Music wraps around its range.
        Assert.Equal(new[] { 0, 1, 0 }, new[] { audio.PlayMusic("click"), audio.PlayMusic("click"), audio.PlayMusic("click") });

        // A sound gets its range once a frame; UtilityHelper plays only while sound is on.
        Engine.Frame();
        GlobalData.SharedInstance()._soundState = true;
        // With sound on, UtilityHelper takes sound channel 0, so direct calls get 1 and then -1 in
        // that frame. In the next frame, with sound off, UtilityHelper plays nothing and the
        // direct call gets 0.
        UtilityHelper.PlaySound("click", 1);
        Assert.Equal(1, audio.PlaySound("click"));
        Assert.Equal(-1, audio.PlaySound("click"));
        Engine.Frame();
        GlobalData.SharedInstance()._soundState = false;
        UtilityHelper.PlaySound("click", 1);
        Assert.Equal(0, audio.PlaySound("click"));

        // Music channels 0 and 1, then sound channels 0 and 1.
        AudioSource[] sources = go.GetComponents<AudioSource>();
        audio.PauseMusic("click");
        audio.MusicMute("click", true);
        audio.StopSound("click");
        // Pausing music and stopping the sound each leave one channel playing: music channel 1 and
        // sound channel 1.
        Assert.Equal(new[] { false, true, false, true }, sources.Select(s => s.isPlaying));
        Assert.True(sources[0].mute);
        audio.StopAll();
        Assert.DoesNotContain(sources, s => s.isPlaying);

        // Music played in an earlier frame is stopped on its own channel.
        Engine.Frame();
        audio.PlayMusic("click");
        Engine.Frame();
        audio.StopMusic("click");
        Assert.False(sources[0].isPlaying);
    }

    [Fact]
    public void VolumeRampsOverItsTime()
    {
        var go = new GameObject("AudioManager");
        // The object is inactive while AudioManager is added and configured, so CallManually and
        // the startup pools are set before it wakes. CreateStartupAudioPools then builds the
        // channels.
        go.SetActive(false);
        var audio = go.AddComponent<AudioManager>();
        go.AddComponent<AudioPlayer>();
        var config = new[] { new AudioManager.AudioClipConfig { audioName = "click", channelBegin = 0, channelEnd = 1 } };
        audio.startupPoolMode = AudioManager.StartupPoolMode.CallManually;
        audio.startupPools = new[] { new AudioManager.StartupPool { AudioBundleName = "Default", AudioPath = "Audio", audioClipConfig = config } };
        go.SetActive(true);
        audio.CreateStartupAudioPools();

        // The expected volume ramps from 0 to 1 over one second: 0 at once, about 0.5 after half a
        // second, and exactly 1 once the time has passed.
        audio.PlayMusicAndVolumeChange("click", 0, 0, 1, 1);
        AudioSource source = go.GetComponent<AudioSource>();
        Assert.Equal(0, source.volume);
        Engine.Run(0.5f);
        Assert.Equal(0.5f, source.volume, 2);
        Engine.Run(1);
        Assert.Equal(1, source.volume);
    }

    [Fact]
    public void LanguageTextsTakeTheTablesTextForTheCurrentLanguage()
    {
        var texts = new List<TextMeshProUGUI> { Add<TextMeshProUGUI>("ContinueText"), Add<TextMeshProUGUI>("NoThanksText"), Add<TextMeshProUGUI>("Score") };
        texts[2].text = "7";
        var popup = new GameObject("UIContinue");
        // The popup is inactive while LanguageTextList is assigned and then activated, so the
        // texts are filled in when it becomes active.
        popup.SetActive(false);
        popup.AddComponent<UIContinue>().LanguageTextList = texts;
        popup.SetActive(true);

        // Language.txt is tab-separated with the key in column 0, so the current language's column
        // is its enum value plus 1. ToDictionary throws if the file repeats a key.
        int column = (int)LanguageUtils.Instance.CurLanguageType + 1;
        Dictionary<string, string> table = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Language.txt"))
            .Select(l => l.Split('\t')).ToDictionary(c => c[0], c => c[column]);
        Assert.Equal(table["ContinueText"], texts[0].text);
        Assert.Equal(table["NoThanksText"], texts[1].text);
        Assert.Equal("7", texts[2].text);
    }

    [Fact]
    public void ListenersRemovedDuringADispatchStillGetThatDispatch()
    {
        NotificationDelegateCenter center = NotificationDelegateCenter.DefaultCenter;
        var calls = new List<string>();
        OnNotificationDelegate second = n => calls.Add("second");
        // Declared as null first so the lambda can refer to itself when removing itself.
        OnNotificationDelegate first = null;
        first = n =>
        {
            calls.Add("first");
            center.removeEventListener("Test", first);
            center.removeEventListener("Test", second);
        };
        center.addEventListener("Test", first);
        center.addEventListener("Test", second);

        // The first handler removes both listeners during the first dispatch, yet second still
        // runs for that dispatch. The second dispatch calls nobody, so each name appears once.
        center.dispatchEvent("Test");
        center.dispatchEvent("Test");
        Assert.Equal(new[] { "first", "second" }, calls);
    }

    [Fact]
    public void BuyingGoodsSendsItsIdInTheNotification()
    {
        var goods = Add<UIGoods>("Goods");
        goods.GoodsId = 3;
        object id = null;
        OnNotificationDelegate buy = n => id = n.data["id"];
        NotificationDelegateCenter.DefaultCenter.addEventListener("DoBuyCoins", buy);
        goods.OnClickBuy();
        NotificationDelegateCenter.DefaultCenter.removeEventListener("DoBuyCoins", buy);
        // Compared as objects, so the notification must carry id as a boxed int; a boxed long or
        // string would not equal 3.
        Assert.Equal(3, id);
    }

    [Fact]
    public void ScoreAddsUpAndShowsOnTheLevelScore()
    {
        // levelInit resets the score, which the frame then shows as "0". The updates 5 and 7 show
        // 12 with no frame in between, so the text changes with each update.
        GlobalData.SharedInstance().levelInit();
        var level = Add<UILevelScore>("UILevelScore");
        level.CurScoreText = Add<TextMeshProUGUI>("CurScoreText");
        Engine.Frame();
        Assert.Equal("0", level.CurScoreText.text);

        UtilityHelper.updateScore(5);
        UtilityHelper.updateScore(7);
        Assert.Equal("12", level.CurScoreText.text);
    }
}
