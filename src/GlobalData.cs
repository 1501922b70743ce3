using UnityEngine;

/// <summary>
/// The player's data. Saved values live in PlayerPrefs under their VariableKey name and are read
/// when the data is first used; the rest lasts one launch.
/// </summary>
public class GlobalData
{
    static GlobalData _instance;

    public float _currentScore;
    public int _totalScore;
    public int _shotRateLevel;
    public int _shotDamageLevel;
    public bool _musicState;
    public bool _soundState;
    public bool _isRate;
    // True until the menu has been shown once in this launch.
    public bool _isFirst = true;

    public static GlobalData SharedInstance()
    {
        if (_instance == null)
        {
            _instance = new GlobalData();
        }
        return _instance;
    }

    GlobalData()
    {
        _musicState = PlayerPrefs.GetInt(VariableKey.MusicState.ToString(), 1) == 1;
        _soundState = PlayerPrefs.GetInt(VariableKey.SoundState.ToString(), 1) == 1;
        _isRate = PlayerPrefs.GetInt(VariableKey.IsRate.ToString(), 0) == 1;
        _totalScore = PlayerPrefs.GetInt(VariableKey.TotalScore.ToString(), 0);
        _shotRateLevel = PlayerPrefs.GetInt(VariableKey.ShotRateLevel.ToString(), 1);
        _shotDamageLevel = PlayerPrefs.GetInt(VariableKey.ShotDamageLevel.ToString(), 1);
    }

    /// <summary>
    /// Starts a new round's score.
    /// </summary>
    public void levelInit()
    {
        _currentScore = 0;
    }

    public void updateTotalScore(int score)
    {
        _totalScore += score;
    }

    /// <summary>
    /// Puts one value into PlayerPrefs; with save set, PlayerPrefs are written out as well.
    /// </summary>
    public void saveData(VariableKey key, bool save)
    {
        switch (key)
        {
            case VariableKey.MusicState:
                PlayerPrefs.SetInt(key.ToString(), _musicState ? 1 : 0);
                break;
            case VariableKey.SoundState:
                PlayerPrefs.SetInt(key.ToString(), _soundState ? 1 : 0);
                break;
            case VariableKey.IsRate:
                PlayerPrefs.SetInt(key.ToString(), _isRate ? 1 : 0);
                break;
            case VariableKey.TotalScore:
                PlayerPrefs.SetInt(key.ToString(), _totalScore);
                break;
            case VariableKey.ShotRateLevel:
                PlayerPrefs.SetInt(key.ToString(), _shotRateLevel);
                break;
            case VariableKey.ShotDamageLevel:
                PlayerPrefs.SetInt(key.ToString(), _shotDamageLevel);
                break;
        }

        if (save)
        {
            PlayerPrefs.Save();
        }
    }
}
