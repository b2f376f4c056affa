// Stand-in for Unity's UnityEngine.SceneManagement: loading and unloading by name records the
// scene, raises sceneLoaded/sceneUnloaded and completes the AsyncOperation on a later frame.
// Scenes are not files here: a loaded scene holds only the objects made while it is active.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public enum UnloadSceneOptions { None, UnloadAllEmbeddedSceneObjects }

    public struct LoadSceneParameters
    {
        public LoadSceneMode loadSceneMode;
        public LoadSceneParameters(LoadSceneMode mode) { loadSceneMode = mode; }
    }

    public struct Scene : IEquatable<Scene>
    {
        internal int handleValue;
        public int handle => handleValue;
        public string name => SceneManager.Info(this)?.name;
        /// <summary>
        /// A path made from the name; Unity gives the scene asset's real path.
        /// </summary>
        public string path => name == null ? null : "Assets/Scenes/" + name + ".unity";
        public int buildIndex => SceneManager.Info(this)?.buildIndex ?? -1;
        public bool isLoaded => SceneManager.Info(this)?.loaded ?? false;
        /// <summary>
        /// Does not check isLoaded; Unity throws an ArgumentException for a scene that is not
        /// loaded.
        /// </summary>
        public GameObject[] GetRootGameObjects() { var self = this; return GameObject.All.Where(g => g.transform.parent == null && g.scene == self).ToArray(); }
        public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(GetRootGameObjects()); }
        public bool Equals(Scene other) => handleValue == other.handleValue;
        public override bool Equals(object obj) => obj is Scene s && Equals(s);
        public override int GetHashCode() => handleValue;
        public static bool operator ==(Scene a, Scene b) => a.handleValue == b.handleValue;
        public static bool operator !=(Scene a, Scene b) => a.handleValue != b.handleValue;
        public override string ToString() => name;
    }

    public static class SceneManager
    {
        internal sealed class SceneInfo { public int handle; public string name; public int buildIndex; public bool loaded; }

        private static readonly List<SceneInfo> scenes = new List<SceneInfo>();
        private static readonly List<string> buildOrder = new List<string>();
        private static int nextHandle;
        private static Scene active;
        internal static Scene DontDestroyScene;

        /// <summary>Every scene name loaded and unloaded, in order ("+Name" loaded, "-Name" unloaded).</summary>
        public static readonly List<string> History = new List<string>();

        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityEngine.Events.UnityAction<Scene> sceneUnloaded;
        public static event UnityEngine.Events.UnityAction<Scene, Scene> activeSceneChanged;

        static SceneManager() { ResetScenes("Main"); }

        internal static SceneInfo Info(Scene s) => scenes.FirstOrDefault(i => i.handle == s.handleValue);
        internal static string BuildSceneName(int buildIndex) => buildOrder.ElementAtOrDefault(buildIndex + 1);

        internal static void ResetScenes(string firstScene)
        {
            scenes.Clear(); buildOrder.Clear(); History.Clear();
            DontDestroyScene = new Scene { handleValue = Add("DontDestroyOnLoad", true).handle };
            active = new Scene { handleValue = Add(firstScene, true).handle };
        }

        private static SceneInfo Add(string name, bool loaded)
        {
            if (!buildOrder.Contains(name)) buildOrder.Add(name);
            // Build indices follow the order names are first added: after ResetScenes("Main"),
            // DontDestroyOnLoad is -1, Main is 0, and a first load of "Level" gets 1; Unity takes
            // them from the Build Settings.
            var info = new SceneInfo { handle = ++nextHandle, name = name, buildIndex = buildOrder.IndexOf(name) - 1, loaded = loaded };
            scenes.Add(info);
            return info;
        }

        public static int sceneCount => scenes.Count(s => s.loaded && s.handle != DontDestroyScene.handleValue);
        /// <summary>
        /// Grows as new names load here; Unity's count is fixed by the Build Settings.
        /// </summary>
        public static int sceneCountInBuildSettings => buildOrder.Count - 1;
        public static Scene GetActiveScene() => active;
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            var previous = active;
            active = scene;
            activeSceneChanged?.Invoke(previous, scene);
            return true;
        }
        public static Scene GetSceneAt(int index) => new Scene { handleValue = scenes.Where(s => s.loaded && s.handle != DontDestroyScene.handleValue).ElementAt(index).handle };
        public static Scene GetSceneByName(string name) => new Scene { handleValue = scenes.LastOrDefault(s => s.loaded && s.name == name)?.handle ?? 0 };
        public static Scene GetSceneByBuildIndex(int index) => GetSceneByName(buildOrder.ElementAtOrDefault(index + 1));
        public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.MoveToScene(scene);

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(buildOrder[sceneBuildIndex + 1]);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);
        /// <summary>
        /// Returns an invalid Scene here; Unity returns the scene being loaded.
        /// </summary>
        public static Scene LoadScene(string sceneName, LoadSceneParameters parameters) { LoadSceneAsync(sceneName, parameters.loadSceneMode); return default; }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(buildOrder[sceneBuildIndex + 1], mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneParameters parameters) => LoadSceneAsync(sceneName, parameters.loadSceneMode);
        /// <summary>
        /// Any name loads here; Unity loads only scenes in the Build Settings and logs an error for
        /// others.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation { progress = 0f };
            Debug.Log($"SceneManager: loading {sceneName} ({mode})");
            void Finish()
            {
                if (!op.allowSceneActivation) { op.progress = 0.9f; StandIn.Engine.NextFrame(Finish); return; }
                if (mode == LoadSceneMode.Single)
                    foreach (var s in scenes.Where(s => s.loaded && s.handle != DontDestroyScene.handleValue).ToList()) Unload(s);
                var scene = new Scene { handleValue = Add(sceneName, true).handle };
                History.Add("+" + sceneName);
                if (mode == LoadSceneMode.Single) SetActiveScene(scene);
                sceneLoaded?.Invoke(scene, mode);
                op.Complete();
            }
            StandIn.Engine.NextFrame(Finish);
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex));
        public static AsyncOperation UnloadSceneAsync(string sceneName, UnloadSceneOptions options) => UnloadSceneAsync(sceneName);
        public static AsyncOperation UnloadSceneAsync(Scene scene, UnloadSceneOptions options) => UnloadSceneAsync(scene);
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var info = Info(scene);
            // Unloading the last loaded scene goes ahead here; Unity refuses it with an error.
            if (info == null || !info.loaded) throw new ArgumentException("Scene to unload is invalid");
            Debug.Log($"SceneManager: unloading {info.name}");
            var op = new AsyncOperation();
            StandIn.Engine.NextFrame(() => { Unload(info); op.Complete(); });
            return op;
        }
        [Obsolete] public static bool UnloadScene(string sceneName) { UnloadSceneAsync(sceneName); return true; }

        private static void Unload(SceneInfo info)
        {
            if (!info.loaded) return;
            var scene = new Scene { handleValue = info.handle };
            foreach (var go in scene.GetRootGameObjects()) go.DestroyNow();
            info.loaded = false;
            History.Add("-" + info.name);
            if (active == scene)
            {
                var next = scenes.FirstOrDefault(s => s.loaded && s.handle != DontDestroyScene.handleValue);
                if (next != null) SetActiveScene(new Scene { handleValue = next.handle });
            }
            sceneUnloaded?.Invoke(scene);
        }
    }
}
