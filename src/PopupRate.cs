/*
 * Counts play time from Omen.Timer. Once the count reaches 105, the next Rate call shows the
 * rating panel unless GlobalData says the player has already rated. Reaching the threshold resets
 * the count either way.
 */
using UnityEngine;

public class PopupRate : MonoBehaviour
{
    public GameObject UIUserRate;
    private float _gamePlayTime;
    void Start()
    {
        _gamePlayTime = 0;
        if (UIUserRate)
        {
            UIUserRate.SetActive(false);
        }
    }

    void Update()
    {
        _gamePlayTime += Omen.Timer.deltaTime;
    }


    public bool Rate()
    {
        if(_gamePlayTime >= 105)
        {
            _gamePlayTime = 0;
            if(UIUserRate && !GlobalData.SharedInstance()._isRate)
            {
                UIUserRate.SetActive(true);
                return true;
            }
        }
        return false;
    }
}
