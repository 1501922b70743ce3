using DG.Tweening;
using GoogleMobileAds.Api;
using Omen;
using UnityEngine;
using UnityEngine.SceneManagement;



// 变量类型
public enum VariableKey
{
    /// <summary>
    /// Members take implicit values from 0. Inserting or reordering shifts them, which matters
    /// wherever they are stored as numbers.
    /// </summary>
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
