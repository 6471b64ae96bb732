/*
 * Exposes the first awakened component of each subclass as its static Instance; later copies leave
 * it unchanged.
 */
using UnityEngine;

public class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
{
    public static T Instance { get; private set; }
    
    public virtual void Awake()
    {
        if (Instance != null) {
            return;
        }

        Instance = this as T;
    }
}
