using UnityEngine;
using System.Collections.Generic;

public class SpawnPoolManagerController
{
    private Dictionary<string, List<GameObject>> m_pool = new Dictionary<string, List<GameObject>>();
    private Dictionary<GameObject, string> m_names = new Dictionary<GameObject, string>();

    /// <summary>
    /// A despawned instance of that prefab, or a new one, made active.
    /// </summary>
    public GameObject SpawnGameObjectByName(string name)
    {
        GameObject obj;
        List<GameObject> pooled;
        if (m_pool.TryGetValue(name, out pooled) && pooled.Count > 0)
        {
            obj = pooled[pooled.Count - 1];
            pooled.RemoveAt(pooled.Count - 1);
        }
        else
        {
            obj = BearMainController.s_bearMainController.XMLResourcesControllerMemory.GetIniPrefabResourceByName(name);
            m_names[obj] = name;
        }
        obj.SetActive(true);
        return obj;
    }

    /// <summary>
    /// Deactivates it and keeps it for the next spawn of its name.
    /// </summary>
    public void DespawnObject(GameObject obj)
    {
        obj.SetActive(false);
        string name;
        if (!m_names.TryGetValue(obj, out name))
        {
            name = obj.name;
        }
        if (!m_pool.ContainsKey(name))
        {
            m_pool[name] = new List<GameObject>();
        }
        m_pool[name].Add(obj);
    }
}
