using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Object pool kept across scene loads: prefabs in ListPrefab are found by their name, and
/// recycled objects wait inactive under this object so they live as long as it does.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager SharedInstance;

    /// <summary>
    /// Set as an inspector would; each prefab's name is the name GetObject is asked for.
    /// </summary>
    public List<GameObject> ListPrefab = new List<GameObject>();

    Dictionary<string, List<GameObject>> _pool = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        // A reloaded scene brings its own pool; the one kept from before stays and this one goes.
        if (SharedInstance && SharedInstance != this)
        {
            Destroy(gameObject);
            return;
        }
        SharedInstance = this;
    }

    /// <summary>
    /// An inactive pooled object, or a new inactive copy of the prefab with that name.
    /// </summary>
    public GameObject GetObject(string name)
    {
        List<GameObject> list = getList(name);
        foreach (GameObject obj in list)
        {
            if (!obj.activeSelf)
            {
                return obj;
            }
        }

        GameObject copy = Instantiate(ListPrefab.Find(prefab => prefab.name == name));
        copy.name = name;
        copy.SetActive(false);
        copy.transform.parent = transform;
        list.Add(copy);
        return copy;
    }

    /// <summary>
    /// Recycles the objects of that name whose parent is root.
    /// </summary>
    public void Recycle(string name, GameObject root)
    {
        foreach (GameObject obj in getList(name))
        {
            if (obj.transform.parent == root.transform)
            {
                Recycle(obj);
            }
        }
    }

    public void RecycleAll(string name)
    {
        foreach (GameObject obj in getList(name))
        {
            Recycle(obj);
        }
    }

    public void RecycleAll()
    {
        foreach (string name in _pool.Keys)
        {
            RecycleAll(name);
        }
    }

    /// <summary>
    /// Deactivates one pooled object and moves it back under the pool.
    /// </summary>
    public void Recycle(GameObject obj)
    {
        obj.SetActive(false);
        obj.transform.parent = transform;
    }

    List<GameObject> getList(string name)
    {
        List<GameObject> list;
        if (!_pool.TryGetValue(name, out list))
        {
            list = new List<GameObject>();
            _pool[name] = list;
        }
        // Objects left under another scene's objects were destroyed with that scene.
        list.RemoveAll(obj => !obj);
        return list;
    }
}
