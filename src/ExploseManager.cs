/*
 * Explose and Update keep two parallel lists, an explosion object at index i and its seconds left
 * at the same index, so every add and remove touches both; replay recycles all pooled "Explose"
 * objects and empties both lists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts a pooled "Explose" where an enemy dies and recycles it after ExploseTime of Omen.Timer.
/// </summary>
public class ExploseManager : MonoBehaviour
{
    public float ExploseTime = 0.5f;

    List<GameObject> _exploses = new List<GameObject>();
    List<float> _times = new List<float>();

    public void Explose(Vector3 pos)
    {
        GameObject obj = PoolManager.SharedInstance.GetObject("Explose");
        obj.SetActive(true);
        obj.transform.parent = transform;
        obj.transform.position = pos;
        _exploses.Add(obj);
        _times.Add(ExploseTime);
    }

    public void replay()
    {
        PoolManager.SharedInstance.RecycleAll("Explose");
        _exploses.Clear();
        _times.Clear();
    }

    void Update()
    {
        // Walks backwards so RemoveAt does not skip the next entry.
        for (int i = _exploses.Count - 1; i >= 0; i--)
        {
            _times[i] -= Omen.Timer.deltaTime;
            if (_times[i] <= 0)
            {
                PoolManager.SharedInstance.Recycle(_exploses[i]);
                _exploses.RemoveAt(i);
                _times.RemoveAt(i);
            }
        }
    }
}
