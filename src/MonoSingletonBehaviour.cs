/*
 * Gives a component type T one shared instance. The first read of Instance looks for an existing T
 * in the scene. If there is none, it adds T to a new empty GameObject, and later reads return the
 * cached result.
 */
using UnityEngine;

public class MonoSingletonBehaviour<T> : MonoBehaviour where T : Component
{
    private static T _instance;
    private static readonly object _lock = new object();

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        var go = new GameObject();
                        _instance = go.AddComponent<T>();
                    }
                }
            }
            return _instance;
        }
    }
}
