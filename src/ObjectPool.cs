using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps copies of one prefab; the inactive ones are free to hand out.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public GameObject objectPrefab;
    public int poolSize = 5;

    private List<GameObject> pooledObjects = new List<GameObject>();

    private void Awake()
    {
        for (int i = 0; i < poolSize; i++)
        {
            CreateObject();
        }
    }

    /// <summary>
    /// Hands out one of this pool's inactive copies, activated; makes a new copy when all are in use.
    /// </summary>
    public GameObject GetObject()
    {
        foreach (GameObject pooledObject in pooledObjects)
        {
            if (!pooledObject.activeSelf)
            {
                pooledObject.SetActive(true);
                return pooledObject;
            }
        }

        GameObject newObject = CreateObject();
        newObject.SetActive(true);
        return newObject;
    }

    /// <summary>
    /// Deactivates the object, so that the pool that made it can hand it out again.
    /// </summary>
    public void ReturnObject(GameObject pooledObject)
    {
        pooledObject.SetActive(false);
    }

    private GameObject CreateObject()
    {
        GameObject newObject = Instantiate(objectPrefab);
        newObject.SetActive(false);
        pooledObjects.Add(newObject);
        return newObject;
    }
}
