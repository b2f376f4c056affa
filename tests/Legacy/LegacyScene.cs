using System;
using System.Text.RegularExpressions;
using UnityEngine;

// Opens an older-app scene as its scene file and assets would: the Root with its (pixel-sized) Camera child, an EventSystem, prefabs
// that hold the class their path names (filled in as a test's prefabs hold them), and blank art (a sound's item with a silent clip).
public static class LegacyScene
{
    public static T Start<T>(Action<Component> prefabs = null) where T : ZennoVik.Assemblies.Core.Root
    {
        StandIn.PrefabSource.Resolve = path =>
        {
            var name = Regex.Replace(path.Replace("Prefabs/", ""), @"/([^/]+)/Container\1$", "/$1/Container").Replace('/', '.');
            var art = Regex.Match(path, "^IncludeBinaries/(SpriteSheet|RawImage|AudioItem)s/").Groups[1].Value;
            var type = typeof(T).Assembly.GetType(art != "" ? "ZennoVik.Assemblies.Components." + art : "Assemblies." + name) ?? typeof(T).Assembly.GetType("ZennoVik." + name);
            if (type == null) return null;
            var prefab = new GameObject(type.Name);
            prefab.SetActive(false);
            var component = prefab.AddComponent(type);
            if (component is ZennoVik.Assemblies.Components.AudioItem item) item.audioClip = AudioClip.Create(path, 44100, 1, 44100, false);
            prefabs?.Invoke(component);
            return prefab;
        };
        var go = new GameObject("Root");
        go.SetActive(false);
        var root = go.AddComponent<T>();
        var camera = new GameObject("Camera").AddComponent<Camera>();
        camera.transform.SetParent(go.transform);
        camera.orthographicSize = 2272f * Screen.height / Screen.width / 2f; // pixel-sized: the root canvas at scale 1
        new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        go.SetActive(true);
        return root;
    }

    // On a fresh save, the Root's title once it is up goes over to the screen, as the title's start does.
    public static T Open<T, TTitle, TScreen>(Action<Component> prefabs = null) where T : ZennoVik.Assemblies.Core.Root
        where TTitle : ZennoVik.Assemblies.Core.Container where TScreen : ZennoVik.Assemblies.Core.Container
    {
        StandIn.Engine.Reset();
        DAO.Prefs.Base.Clear();
        var root = Start<T>(prefabs);
        Xunit.Assert.True(Until(() => root.GetContainer<TTitle>()?.performed == true, 10f));
        root.ToggleContainer<TScreen, TTitle>();
        return root;
    }

    // Steps until the condition holds, each image drawn as its sheet (art, blank here) would draw it.
    public static bool Until(Func<bool> condition, float seconds) => StandIn.Engine.RunUntil(() =>
    {
        foreach (var image in UnityEngine.Object.FindObjectsOfType<ZennoVik.Assemblies.Core.Image>()) image.hasCompleteLoadImage = true;
        return condition();
    }, seconds);
}
