/*
 * Static helpers for creating objects. SpawnScriptInstance builds an empty GameObject named after
 * T with T attached. SpawnLocal instantiates a prefab under an optional parent at a local
 * position, and Spawn instantiates at a world position. The string overloads load the prefab from
 * Resources first, and the generic ones return component T.
 */
using UnityEngine;

public static class CreationHelper
{
    public static T SpawnScriptInstance<T>(Transform anchor = null) where T : Component
    {
        GameObject obj = new GameObject(typeof(T).ToString());
        obj.transform.parent = anchor;
        return obj.AddComponent<T>();
    }
    public static GameObject SpawnLocal(Object prefab, Transform anchor, Vector3 pos = new Vector3())
    {
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        // With a null anchor the object stays at the root, where localPosition equals world
        // position. pos defaults to the origin.
        if (anchor != null) obj.transform.parent = anchor;
        obj.transform.localPosition = pos;
        return obj;
    }
    public static GameObject SpawnLocal(string prefabPath, Transform anchor, Vector3 pos = new Vector3())
    {
        return SpawnLocal(Resources.Load(prefabPath), anchor, pos);
    }
    public static T SpawnLocal<T>(Object prefab, Transform anchor, Vector3 pos = new Vector3()) where T : Component
    {
        return SpawnLocal(prefab, anchor, pos).GetComponent<T>();
    }
    public static T SpawnLocal<T>(string prefabPath, Transform anchor, Vector3 pos = new Vector3()) where T : Component
    {
        return SpawnLocal(prefabPath, anchor, pos).GetComponent<T>();
    }
    public static T Spawn<T>(string prefabPath, Vector3 pos = new Vector3()) where T : Component
    {
        return Spawn<T>(Resources.Load(prefabPath), pos);
    }
    public static T Spawn<T>(Object prefab, Vector3 pos = new Vector3()) where T : Component
    {
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        obj.transform.position = pos;
        return obj.GetComponent<T>();
    }
}
