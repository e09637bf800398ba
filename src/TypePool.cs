/*
 * Serializable pool setup: each named TypePool holds prefab entries, each with a name, a prefab
 * and a Total count.
 */
using UnityEngine;

[System.Serializable]
public class PrefabParticles
{
    [SerializeField]
    public string Name;
    public int Total;
    [SerializeField]
    public GameObject Prefab;

}
[System.Serializable]
public class TypePool
{
    [SerializeField]
    public string Name;

    [SerializeField]
    public PrefabParticles[] ListObject;
}
