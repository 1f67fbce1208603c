// Stand-in for the SimplePool script: Spawn gives a new copy of the prefab at the position.
using UnityEngine;

public static class SimplePool
{
    public static GameObject Spawn(GameObject prefab, Vector3 position)
    {
        GameObject obj = Object.Instantiate(prefab);
        obj.transform.localPosition = position;
        return obj;
    }
}
