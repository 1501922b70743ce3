// The engine's part, scenes: "Copyright" and "NewGame" built in code from the game's own classes, with
// their fields set as the inspector would and the public OnClick... methods wired to Buttons.
using System.Collections.Generic;
using System.Reflection;
using MaxGameCenterPlugin;
using MaxGameCenterPlugin.XiaoMi;
using Omen;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Copyright", () => Make("Copyright").AddComponent<UICopyRight>());
        Engine.RegisterScene("NewGame", NewGame);
    }

    /// <summary>
    /// Creates a named object under parent, or at the root when parent is null, and sets its active
    /// state before any component is added, so components added to an inactive object do not wake
    /// until it is activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent ? parent.transform : null;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The component is added after the active state is set, so on an active object its Awake runs
    /// inside AddComponent, before the caller assigns any of its fields; those assignments are in
    /// place by Start.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The object's name is the key that LanguageUtils.UpdateLanauage looks up, so a label put in a
    /// LanguageTextList needs a name that matches a row of the language table, or its text is left
    /// as it is.
    /// </summary>
    static TextMeshProUGUI Label(string name, GameObject parent, List<TextMeshProUGUI> languageTexts = null)
    {
        var text = Add<TextMeshProUGUI>(name, parent);
        languageTexts?.Add(text);
        return text;
    }

    /// <summary>
    /// Each button also gets an Image on its own object; with onClick null, no listener is added
    /// here.
    /// </summary>
    static Button Click(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        var button = Add<Button>(name, parent, active);
        button.gameObject.AddComponent<Image>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>
    /// A private [SerializeField], set as the inspector sets it.
    /// </summary>
    static void Inspect(object target, string field, object value)
    {
        // Looks up a non-public instance field by its exact name; a renamed or missing field is
        // not caught at compile time, and GetField then returns null so the call throws. The boxed
        // value's type must suit the field.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static T Ad<T>(GameObject mediation, string adapter, int weight) where T : AdsBase
    {
        var ad = mediation.AddComponent<T>();
        ad.AdapterName = adapter;
        ad.Weight = weight;
        // Of these four field names, each one the type has is set to the adapter name joined to
        // the field name, for example "Admob-AndroidBannerID" for adapter "Admob"; names the type
        // lacks are skipped because GetField returns null.
        foreach (string id in new[] { "AndroidBannerID", "AndroidInterstitialID", "AndroidRewardedVideoID", "AndroidAdsID" })
        {
            typeof(T).GetField(id)?.SetValue(ad, adapter + "-" + id);
        }
        return ad;
    }

    static AdsConfigure Config(AdsType type, float showInterval, params AdsBase[] ads)
    {
        // The bundle name is the ad type's name, such as "Interstitial", and ListAds is a new list
        // copied from the given ads.
        return new AdsConfigure { AdsBundleName = type.ToString(), AdType = type, ShowInterval = showInterval, ListAds = new List<AdsBase>(ads) };
    }

    /// <summary>
    /// Adds a child named after the network under bundle, gives it weight, fills its config list
    /// from configs and registers it in the bundle's ListAdsMediation; bundle must carry an
    /// AdsMediationBundle.
    /// </summary>
    static void Mediation(string network, GameObject bundle, int weight, System.Func<GameObject, AdsConfigure[]> configs)
    {
        var mediation = Add<AdsMediation>(network, bundle);
        mediation.Weight = weight;
        // configs receives the new child's object, so the ad components it makes sit on that
        // child.
        mediation.ListAdsConfig.AddRange(configs(mediation.gameObject));
        bundle.GetComponent<AdsMediationBundle>().ListAdsMediation.Add(mediation);
    }

    /// <summary>
    /// An upgrade panel, inactive: the total, both upgrades with their levels and costs, and their texts.
    /// </summary>
    static UIUpgrade Upgrade(string name, GameObject parent)
    {
        // Built inactive, so the panel and its children stay hidden and UIUpgrade does not wake
        // until something activates it.
        var upgrade = Add<UIUpgrade>(name, parent, false);
        upgrade.TotalScore = Label("TotalScore", upgrade.gameObject);
        upgrade.RateOfFireLevel = Label("RateOfFireLevel", upgrade.gameObject);
        upgrade.PowerOfFireLevel = Label("PowerOfFireLevel", upgrade.gameObject);
        upgrade.RateOfFireScore = Label("RateOfFireScore", upgrade.gameObject);
        upgrade.PowerOfFireScore = Label("PowerOfFireScore", upgrade.gameObject);
        upgrade.RateOfFireBtn = Click("RateOfFireUpgradeBtn", upgrade.gameObject, null);
        upgrade.PowerOfFireBtn = Click("PowerOfFireUpgradeBtn", upgrade.gameObject, null);
        // Only these two names go through the language table; the level and score labels are not
        // put in LanguageTextList.
        foreach (string text in new[] { "RateOfFireText", "PowerOfFireText" })
        {
            Label(text, upgrade.gameObject, upgrade.LanguageTextList);
        }
        return upgrade;
    }

    static void NewGame()
    {
        // The pool and its prefabs (inactive, under the pool) outlive the scene.
        GameObject pool = Make("PoolManager");
        var prefabs = pool.AddComponent<PoolManager>().ListPrefab;
        // The prefab names are the strings the game asks the pool for, such as "EnemyA" in
        // EnemyManager and "Explose" in ExploseManager.
        prefabs.Add(Add<Shot>("Hero", pool, false).gameObject);
        prefabs.Add(Add<Bullete>("HeroBullete", pool, false).gameObject);
        prefabs.Add(Add<Enemy>("EnemyA", pool, false).gameObject);
        foreach (string name in new[] { "Explose", "PropA", "PropB", "PropC" })
        {
            prefabs.Add(Make(name, pool, false));
        }
        // InitGame is given the pool's GameObject, not its PoolManager component.
        Add<InitGame>("InitGame", null).PoolManager = pool;
        Make("HeroBulletePool");

        var audio = Add<AudioManager>("AudioManager", null);
        audio.gameObject.AddComponent<AudioPlayer>();
        audio.startupPools = new[] { new AudioManager.StartupPool { AudioBundleName = "Default", AudioPath = "Audio/",
            audioClipConfig = new[] { new AudioManager.AudioClipConfig { audioName = "click", channelBegin = 0, channelEnd = 2 } } } };
        Add<DeviceListener>("DeviceListener", null);

        // Screens.
        GameObject canvas = Make("Canvas");
        // The store starts inactive; its panel, coin total and goods are all children of it.
        var store = Add<UIStore>("UIStore", canvas, false);
        store.StorePannel = Make("StorePannel", store.gameObject);
        store.TotalCoins = Label("TotalCoins", store.StorePannel);
        var items = new List<StoreItemData>();
        for (int i = 1; i <= 3; i++)
        {
            var goods = Add<UIGoods>("Goods" + i, store.StorePannel);
            goods.GoodsCoinsNumber = Label("GoodsCoinsNumber", goods.gameObject);
            goods.GoodsPrice = Label("GoodsPrice", goods.gameObject);
            Click("Buy" + i, goods.gameObject, goods.OnClickBuy);
            // Item i gives 1000·i² coins at 0.99·i²: 1000 coins for 0.99, 4000 for 3.96, 9000 for
            // 8.91; ProductId runs "coins1" to "coins3".
            items.Add(new StoreItemData { ItemBundleName = "Coins" + i, ID = i, CoinsNumber = 1000 * i * i, Price = 0.99f * i * i, ProductId = "coins" + i, GoodObj = goods });
        }
        // ListStoreItem is private, so it is set through Inspect; each item's GoodObj points back
        // at its UIGoods.
        Inspect(store, "ListStoreItem", items);

        var menu = Add<UIMainMenu>("UIMainMenu", canvas);
        menu.UIStoreObj = store;
        menu.GameTitle = Add<Image>("GameTitle", menu.gameObject);
        // Two title sprites in LanguageType's order: English first, then Chinese.
        menu.ListTileSprite.AddRange(new[] { new Sprite { name = "TitleEnglish" }, new Sprite { name = "TitleChinese" } });
        Click("Play", menu.gameObject, menu.OnClickPlay).gameObject.AddComponent<UIIcoHalo>();
        Label("PlayText", menu.gameObject, menu.LanguageTextList);
        menu.MusicSwitchBtn = Click("MusicSwitch", menu.gameObject, menu.OnClickMusicSwitch);
        Click("Upgrade", menu.gameObject, menu.OnClickUpgrade);
        Label("UpgradeText", menu.gameObject, menu.LanguageTextList);
        Click("Store", menu.gameObject, menu.OnClickStore);
        Label("StoreText", menu.gameObject, menu.LanguageTextList);
        // The store panel holds two close buttons: this one calls the menu's handler,
        // CloseGameStore below calls GameLogic's.
        Click("CloseStore", store.StorePannel, menu.OnClickCloseStore);
        menu.AdsAndGameCenter = Make("AdsAndGameCenter", menu.gameObject);
        Click("Login", menu.AdsAndGameCenter, menu.OnClickLogin);

        // The menu's upgrade panel is an inactive child of the menu, with its own CloseBtn.
        var upgrade = Upgrade("UIUpgrade", menu.gameObject);
        menu.UIMenuUpgrade = upgrade.gameObject;
        Click("CloseBtn", upgrade.gameObject, null);

        // The round's result screen is the fuller upgrade panel: the round's score, its double by video, rate, replay, home.
        var result = Upgrade("UIGameResult", canvas);
        // The result screen is a second UIUpgrade, built inactive under the canvas, with these
        // extra fields set on top.
        result.CurrentScore = Label("CurrentScore", result.gameObject);
        // The double-score button carries UIDoubleScore; its onClick gets no listener here.
        result.WatchDoubleScoreVideo = Click("UIDoubleScore", result.gameObject, null);
        result.WatchDoubleScoreVideo.gameObject.AddComponent<UIDoubleScore>();
        foreach (string name in new[] { "GSRateBtn", "GSReplayBtn", "GSHomeBtn" })
        {
            Click(name, result.gameObject, null);
        }
        foreach (string name in new[] { "DoubleScoreText", "RateUsText", "ReplayText", "HomeText" })
        {
            Label(name, result.gameObject, result.LanguageTextList);
        }

        var continuePopup = Add<UIContinue>("UIContinue", canvas);
        Click("NoThanks", continuePopup.gameObject, null);
        Click("ContinueBtn", continuePopup.gameObject, null);
        foreach (string name in new[] { "ContinueText", "WatchAdText", "NoThanksText" })
        {
            Label(name, continuePopup.gameObject, continuePopup.LanguageTextList);
        }
        var circle = Add<UICircleProcess>("CircleProcess", continuePopup.gameObject);
        // processTrans is the transform of a ProcessBar Image made as the circle's child; both
        // fields are private, hence Inspect.
        Inspect(circle, "processTrans", Add<Image>("ProcessBar", circle.gameObject).transform);
        Inspect(circle, "Speed", 10f);

        var rate = Add<UIUserRate>("UIUserRate", canvas);
        foreach (string name in new[] { "Later", "Ok" })
        {
            Click(name, rate.gameObject, null);
        }
        foreach (string name in new[] { "RateTitleText", "RateMessageText", "LaterText", "OkText" })
        {
            Label(name, rate.gameObject, rate.LanguageTextList);
        }

        // CurScoreText is made as a child of the canvas, not of the UILevelScore object.
        Add<UILevelScore>("UILevelScore", canvas).CurScoreText = Label("CurScoreText", canvas);

        // The round.
        var logic = Add<GameLogic>("GameLogic", null);
        logic.gameObject.AddComponent<EnemyManager>();
        logic.gameObject.AddComponent<ExploseManager>();
        logic.gameObject.AddComponent<PopupRate>().UIUserRate = rate.gameObject;
        logic.UIContinue = continuePopup.gameObject;
        logic.UIGameResult = result.gameObject;
        logic.UIStoreObj = store;
        Click("CloseGameStore", store.StorePannel, logic.OnClickCloseStore);

        var system = Add<GameSystem>("GameSystem", null);
        system.MainMenu = menu;
        system.GameLogic = logic;

        // Ads: one mediation per network, started by XiaoMiSDKInit after its delays.
        var bundle = Add<AdsMediationBundle>("AdsMediationBundle", null, false);
        // Network weights run 1 to 6 and every ad here has weight 1; banners get ShowInterval 0,
        // interstitials 30 and rewarded videos 5. Chartboost and UnityAds have no banner, YoMobile
        // no rewarded video.
        Mediation("Admob", bundle.gameObject, 1, m => new[] { Config(AdsType.Banner, 0, Ad<AdmobBanner>(m, "Admob", 1)),
            Config(AdsType.Interstitial, 30, Ad<AdmobInterstitial>(m, "Admob", 1)), Config(AdsType.RewardedVideo, 5, Ad<AdmobRewardedVideo>(m, "Admob", 1)) });
        Mediation("Chartboost", bundle.gameObject, 2, m => new[] { Config(AdsType.Interstitial, 30, Ad<ChartboostInterstitial>(m, "Chartboost", 1)),
            Config(AdsType.RewardedVideo, 5, Ad<ChartboostRewardedVideo>(m, "Chartboost", 1)) });
        Mediation("UnityAds", bundle.gameObject, 3, m => new[] { Config(AdsType.Interstitial, 30, Ad<UnityAdsInterstitial>(m, "UnityAds", 1)),
            Config(AdsType.RewardedVideo, 5, Ad<UnityAdsRewardedVideo>(m, "UnityAds", 1)) });
        Mediation("XiaoMi", bundle.gameObject, 4, m => new[] { Config(AdsType.Banner, 0, Ad<XiaoMiBanner>(m, "XiaoMi", 1)),
            Config(AdsType.Interstitial, 30, Ad<XiaoMiInterstitial>(m, "XiaoMi", 1)), Config(AdsType.RewardedVideo, 5, Ad<XiaoMiRewardedVideo>(m, "XiaoMi", 1)) });
        Mediation("AlvaLor", bundle.gameObject, 5, m => new[] { Config(AdsType.Banner, 0, Ad<AlvaLorBanner>(m, "AlvaLor", 1)),
            Config(AdsType.Interstitial, 30, Ad<AlvaLorInterstitial>(m, "AlvaLor", 1)), Config(AdsType.RewardedVideo, 5, Ad<AlvaLorRewardedVideo>(m, "AlvaLor", 1)) });
        Mediation("YoMobile", bundle.gameObject, 6, m => new[] { Config(AdsType.Banner, 0, Ad<YoAdsBanner>(m, "YoMobile", 1)),
            Config(AdsType.Interstitial, 30, Ad<YoAdsInterstitial>(m, "YoMobile", 1)) });
        // Full-screen ads get their own inactive mediation outside the bundle, not listed in
        // ListAdsMediation, with one FullScreen config of two ads weighted 1 and 2.
        var fullAds = Make("FullAds", null, false);
        fullAds.AddComponent<AdsMediation>().ListAdsConfig.Add(Config(AdsType.FullScreen, 0,
            Ad<XiaoMiFullScreen>(fullAds, "XiaoMi", 1), Ad<AlvaLorFullScreen>(fullAds, "AlvaLor", 2)));
        var sdk = Add<XiaoMiSDKInit>("XiaoMiSDKInit", null);
        sdk.FullAds = fullAds;
        sdk.AdsMediation = bundle.gameObject;

        var gameCenter = Add<GameCenterPlugin>("GameCenterPlugin", null);
        var xiaoMi = gameCenter.gameObject.AddComponent<XiaoMiGameCenter>();
        xiaoMi.AppId = "app-id";
        xiaoMi.AppKey = "app-key";
        // The XiaoMi game center sits on the GameCenterPlugin object and is registered in its
        // ListGameCenter.
        gameCenter.ListGameCenter.Add(xiaoMi);
    }
}
