using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies of the prefabs in listTypePool under this object and hands out a free
/// one by name; when every copy of a name is in use, one more is made.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;

    public TypePool[] listTypePool;

    private Dictionary<string, PrefabParticles> listPrefab = new Dictionary<string, PrefabParticles>();
    private Dictionary<string, List<GameObject>> listObject = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        Instance = this;
        foreach (TypePool typePool in listTypePool)
        {
            foreach (PrefabParticles prefab in typePool.ListObject)
            {
                listPrefab[prefab.Name] = prefab;
                listObject[prefab.Name] = new List<GameObject>();
                for (int i = 0; i < prefab.Total; i++)
                {
                    CreateObject(prefab);
                }
            }
        }
    }

    GameObject CreateObject(PrefabParticles prefab)
    {
        GameObject obj = Instantiate(prefab.Prefab, transform);
        obj.SetActive(false);
        obj.name = prefab.Name;
        listObject[prefab.Name].Add(obj);
        return obj;
    }

    /// <summary>
    /// Returns an inactive copy; the caller places it and activates it.
    /// </summary>
    public GameObject GetFreeObject(string nameObject)
    {
        foreach (GameObject obj in listObject[nameObject])
        {
            if (!obj.activeSelf)
            {
                return obj;
            }
        }
        return CreateObject(listPrefab[nameObject]);
    }

    public GameObject GetFreeObject(string nameObject, Vector3 pos, bool active)
    {
        GameObject obj = GetFreeObject(nameObject);
        obj.transform.position = pos;
        obj.SetActive(active);
        return obj;
    }
}
