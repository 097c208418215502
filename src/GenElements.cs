/*
 * Pools are keyed by the prefab object, not by the group, so two groups holding the same prefab
 * draw from one pool.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out instances of the prefabs in its groups, reusing an inactive one before making another.
/// </summary>
public class GenElements : MonoBehaviour
{
    public static GenElements _GE;
    public Dictionary<string, GameObject[]> groups = new Dictionary<string, GameObject[]>();
    Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    void Awake()
    {
        _GE = this;
    }

    public GameObject GetElement(string group, int index, Vector3 pos, Quaternion rot)
    {
        // An unknown group throws KeyNotFoundException, and an index past the group's array throws
        // IndexOutOfRangeException.
        GameObject prefab = groups[group][index];
        if (!pools.ContainsKey(prefab)) pools.Add(prefab, new List<GameObject>());

        // An instance its user has deactivated counts as free again, so deactivating is how an
        // element goes back to the pool.
        GameObject element = pools[prefab].Find(e => !e.activeSelf);
        if (element == null)
        {
            element = Instantiate(prefab);
            pools[prefab].Add(element);
        }

        element.transform.position = pos;
        element.transform.rotation = rot;
        // Position and rotation are set before activation, so the element is placed when it turns
        // on.
        element.SetActive(true);
        return element;
    }
}
