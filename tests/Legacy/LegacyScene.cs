using System;
using System.Text.RegularExpressions;
using UnityEngine;

// Opens an older-app scene as its scene file and assets would: the Root with its Camera child, and prefabs
// that hold the class their path names.
public static class LegacyScene
{
    public static T Start<T>() where T : ZennoVik.Assemblies.Core.Root
    {
        StandIn.PrefabSource.Resolve = path =>
        {
            var name = Regex.Replace(path.Replace("Prefabs/", ""), @"/([^/]+)/Container\1$", "/$1/Container").Replace('/', '.');
            var type = typeof(T).Assembly.GetType("Assemblies." + name) ?? typeof(T).Assembly.GetType("ZennoVik." + name);
            if (type == null) return null;
            var prefab = new GameObject(type.Name);
            prefab.SetActive(false);
            prefab.AddComponent(type);
            return prefab;
        };
        var go = new GameObject("Root");
        go.SetActive(false);
        var root = go.AddComponent<T>();
        new GameObject("Camera").AddComponent<Camera>().transform.SetParent(go.transform);
        go.SetActive(true);
        return root;
    }
}
