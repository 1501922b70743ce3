using UnityEngine;

/// <summary>
/// On the pooled "Hero": fires pooled bullets into BulletePool at a rate from _shotRateLevel with
/// a damage from _shotDamageLevel, and dies once when an enemy comes down to its row.
/// </summary>
public class Shot : MonoBehaviour, IEntity
{
    const float CellSize = 1.5f;

    public GameObject BulletePool;

    /// <summary>
    /// Shots per second are BaseRate plus RateStep for each level, so 4 at level 1.
    /// </summary>
    public float BaseRate = 3f;
    public float RateStep = 1f;

    bool _isLife;
    float _shotTime;

    void OnEnable()
    {
        _isLife = true;
        _shotTime = 0;
    }

    public bool IsLife()
    {
        return _isLife;
    }

    void Update()
    {
        if (!_isLife)
        {
            return;
        }

        for (int i = 0; i < Enemy.Actives.Count; i++)
        {
            if (Enemy.Actives[i].transform.position.y - transform.position.y <= CellSize)
            {
                // Dead until the next spawn enables it again, so the event goes out once.
                _isLife = false;
                Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent("OnHeroDead");
                return;
            }
        }

        float interval = 1f / (BaseRate + RateStep * GlobalData.SharedInstance()._shotRateLevel);
        _shotTime += Omen.Timer.deltaTime;
        if (_shotTime >= interval)
        {
            _shotTime -= interval;
            fire();
        }
    }

    void fire()
    {
        GameObject obj = PoolManager.SharedInstance.GetObject("HeroBullete");
        obj.SetActive(true);
        obj.transform.parent = BulletePool.transform;
        obj.transform.position = transform.position;
        obj.GetComponent<Bullete>().Damage = GlobalData.SharedInstance()._shotDamageLevel;
    }
}
