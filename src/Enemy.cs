using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One pooled "EnemyA": bullets cut its life; at 0 it explodes, scores its starting life and goes
/// back to the pool.
/// </summary>
public class Enemy : MonoBehaviour, IEntity
{
    /// <summary>
    /// Enemies now active, which bullets and the hero check by position.
    /// </summary>
    public static List<Enemy> Actives = new List<Enemy>();

    public int Life;

    int _score;
    ExploseManager _exploseManager;

    void OnEnable()
    {
        Actives.Add(this);
    }

    void OnDisable()
    {
        Actives.Remove(this);
    }

    public void Init(int life, ExploseManager exploseManager)
    {
        Life = life;
        _score = life;
        _exploseManager = exploseManager;
    }

    public bool IsLife()
    {
        return Life > 0;
    }

    public void Hit(int damage)
    {
        Life -= damage;
        if (!IsLife())
        {
            _exploseManager.Explose(transform.position);
            UtilityHelper.updateScore(_score);
            PoolManager.SharedInstance.Recycle(gameObject);
        }
    }
}
