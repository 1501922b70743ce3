using DG.Tweening;
using GoogleMobileAds.Api;
using Omen;
using UnityEngine;
using UnityEngine.SceneManagement;



// 变量类型
/// <summary>
/// Each member's name is its PlayerPrefs key (GlobalData saves by key.ToString()), so renaming a
/// member loses what was saved under it.
/// </summary>
public enum VariableKey
{
    MusicState,
    SoundState,
    IsRate,
    TotalScore,

    ShotRateLevel,
    ShotDamageLevel,

    ShotRate,
    ShotDamage,
}


// 游戏准备与重玩接口
public interface IGamePlay
{
    void OnGameReplay(Notification data);
}


// 生命值实体接口
public interface IEntity
{
    bool IsLife();
}


/// <summary>
/// Joins the menu and the round: DoEnterGame hides the menu and starts GameLogic, DoEnterMenu reloads
/// the scene, and a rewarded video watched for double score is handed on to GameLogic.
/// </summary>
public class GameSystem : MonoBehaviour
{
    public static GameSystem Instance { get; private set; }

    public UIMainMenu MainMenu;
    public GameLogic GameLogic;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        NotificationDelegateCenter.DefaultCenter.addEventListener(EventsManager.DoEnterGame, doEnterGame);
        NotificationDelegateCenter.DefaultCenter.addEventListener(EventsManager.DoEnterMenu, doEnterMenu);
    }

    void OnDestroy()
    {
        NotificationDelegateCenter.DefaultCenter.removeEventListener(EventsManager.DoEnterGame, doEnterGame);
        NotificationDelegateCenter.DefaultCenter.removeEventListener(EventsManager.DoEnterMenu, doEnterMenu);
    }

    void doEnterGame(Notification data)
    {
        MainMenu.gameObject.SetActive(false);
        GameLogic.StartGame();
    }

    void doEnterMenu(Notification data)
    {
        SceneManager.LoadSceneAsync("NewGame");
    }

    /// <summary>
    /// GameLogic banks the score once more only for a video that gave its reward.
    /// </summary>
    public void OnRewardedVideoFinished(bool isReward, string type, float amount)
    {
        if (isReward)
        {
            GameLogic.SendMessage("onRewardedVideoFinished");
        }
    }
}
