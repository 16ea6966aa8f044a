/*
 * Keeps one queue of pre-instantiated, inactive copies per prefab, keyed by the prefab's instance
 * ID. Spawners fill the pools in Start and later call ReuseObject to place the next copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    private static PoolManager _instance;

    private Dictionary<int, Queue<GameObject>> poolDictionary = new Dictionary<int, Queue<GameObject>>();

    public static PoolManager instance
    {
        get
        {
            // The instance is found on first access and then cached. It stays null while no
            // PoolManager exists in the scene.
            if (_instance == null)
            {
                _instance = FindObjectOfType<PoolManager>();
            }
            return _instance;
        }
    }

    public void CreatePool(GameObject prefab, int poolSize)
    {
        int poolKey = prefab.GetInstanceID();

        // Calling CreatePool again for the same prefab appends copies to the existing queue rather
        // than replacing it.
        if (!poolDictionary.ContainsKey(poolKey))
        {
            poolDictionary.Add(poolKey, new Queue<GameObject>());
        }

        for (int i = 0; i < poolSize; i++)
        {
            GameObject newObject = Instantiate(prefab);
            newObject.SetActive(false);
            poolDictionary[poolKey].Enqueue(newObject);
        }
    }

    public void ReuseObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        int poolKey = prefab.GetInstanceID();

        // A prefab with no pool is ignored, and nothing is spawned.
        if (poolDictionary.ContainsKey(poolKey))
        {
            GameObject objectToReuse = poolDictionary[poolKey].Dequeue();
            // Dequeue followed by Enqueue rotates the queue, so copies are handed out round-robin.
            // Once every copy is in use, the oldest is moved even if it is still active. An empty
            // queue makes Dequeue throw.
            poolDictionary[poolKey].Enqueue(objectToReuse);

            objectToReuse.SetActive(true);
            objectToReuse.transform.position = position;
            objectToReuse.transform.rotation = rotation;
        }

    }
}
