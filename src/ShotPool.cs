/*
 * Keeps a fixed-size pool of inactive instances per tag, created under parent in Start from the
 * Inspector-set pools list. Spawn takes the object at the front of a tag's queue, activates and
 * positions it, and puts it back at the end. The pool therefore cycles, and once every object is
 * live, Spawn reuses the oldest one. UnSpawn and UnSpawnAll deactivate objects while rotating each
 * queue one full turn, so queue order is kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotPool : MonoBehaviour
{
    public static ShotPool Instance;

    public Transform parent;
    public List<Pool> pools;
    public Dictionary<string, Queue<GameObject>> poolDictionary;


    [System.Serializable]
    public class Pool
    {
        public string tag;
        public int size;
        public GameObject prefab;
    }

    private void Awake()
    {
        Instance = this;
        // Keeps the pool alive across scene loads; each Awake overwrites Instance with the newest
        // pool.
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        poolDictionary = new Dictionary<string, Queue<GameObject>>();

        foreach (Pool pool in pools)
        {
            Queue<GameObject> objectPool = new Queue<GameObject>();
            for (int i = 0; i < pool.size; i++)
            {
                GameObject obj = Instantiate(pool.prefab, parent);
                obj.SetActive(false);
                objectPool.Enqueue(obj);
            }
            poolDictionary.Add(pool.tag, objectPool);
        }
    }

    public GameObject Spawn(string tag, Quaternion rotation, GameObject parent) {

        // poolDictionary is built only in Start, so calls before then fail; an unknown tag logs a
        // warning and returns null.
        if (!poolDictionary.ContainsKey(tag))
        {
            Debug.LogWarning("Pool with tag " + tag + " doesn't exist! ");
            return null;
        }


        // Dequeue on a pool whose size is 0 throws InvalidOperationException.
        GameObject objectToSpawn = poolDictionary[tag].Dequeue();
        objectToSpawn.SetActive(true);

        objectToSpawn.transform.rotation = rotation;
        objectToSpawn.transform.position = parent.transform.position;

        poolDictionary[tag].Enqueue(objectToSpawn);

        return objectToSpawn;
    }

    public void UnSpawn(string tag)
    {
        // Count stays constant because every dequeue is matched by an enqueue, so each object is
        // visited exactly once.
        for (int i = 0; i < poolDictionary[tag].Count; i++)
        {
            var obj = poolDictionary[tag].Dequeue();
            obj.SetActive(false);
            poolDictionary[tag].Enqueue(obj);
        }

    }

    public void UnSpawnAll()
    {
        foreach (var objectPoolItem in poolDictionary)
        {
            for (int i = 0; i < poolDictionary[objectPoolItem.Key].Count; i++)
            {
                var obj = poolDictionary[objectPoolItem.Key].Dequeue();
                obj.SetActive(false);
                poolDictionary[objectPoolItem.Key].Enqueue(obj);
            }
        }

    }
    void Update()
    {

    }
}
