/*
 * Keeps the assigned pool manager object alive across scene loads, when one is set.
 */
using UnityEngine;

public class InitGame : MonoBehaviour
{
    public GameObject PoolManager;

    void Awake()
    {
        if(PoolManager != null)
        {
            DontDestroyOnLoad(PoolManager);
        }

    }

    void Update()
    {

    }

}
