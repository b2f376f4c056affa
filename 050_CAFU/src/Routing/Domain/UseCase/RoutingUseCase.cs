/*
 * Loads and unloads scenes through an ISceneDataStore and announces each finished operation to
 * subscribers as a SceneModel. Enum names used for loading get the current project's prefix. Enum
 * names used for unloading or checking are matched against the scenes loaded now. The Factory sets
 * the store to an InBuildSceneDataStore.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Routing.Data.DataStore;
using CAFU.Routing.Domain.Model;
using UniRx;
using UnityEngine.SceneManagement;
using UnityModule.ContextManagement;

namespace CAFU.Routing.Domain.UseCase
{
    public interface IRoutingUseCase : IUseCase
    {
        void LoadScene(string sceneName, LoadSceneMode loadSceneMode);

        void LoadScene<TEnum>(TEnum sceneName, LoadSceneMode loadSceneMode) where TEnum : struct;

        IObservable<SceneModel> LoadSceneAsObservable(string sceneName, LoadSceneMode loadSceneMode);

        IObservable<SceneModel> LoadSceneAsObservable<TEnum>(TEnum sceneName, LoadSceneMode loadSceneMode) where TEnum : struct;

        void UnloadScene(string sceneName);

        void UnloadScene<TEnum>(TEnum sceneName) where TEnum : struct;

        IObservable<SceneModel> UnloadSceneAsObservable(string sceneName);

        bool HasLoaded(string sceneName);

        bool HasLoaded<TEnum>(TEnum sceneName) where TEnum : struct;

        IObservable<SceneModel> OnLoadSceneAsObservable();

        IObservable<SceneModel> OnLoadSceneAsObservable(string sceneName);

        IObservable<SceneModel> OnLoadSceneAsObservable<TEnum>(TEnum sceneName) where TEnum : struct;

        IObservable<SceneModel> OnUnloadSceneAsObservable();

        IObservable<SceneModel> OnUnloadSceneAsObservable(string sceneName);

        IObservable<SceneModel> OnUnloadSceneAsObservable<TEnum>(TEnum sceneName) where TEnum : struct;
    }

    /// <summary>
    /// Loads and unloads scenes through the scene data store and reports each load and unload it completes.
    /// An enum to load names the current project's scene, its prefix and the name (the name alone when no project is set);
    /// otherwise an enum names the loaded scene called so, or else the one whose name ends with "_" and it.
    /// </summary>
    public class RoutingUseCase : IRoutingUseCase, ISingletonUseCase
    {
        /// <summary>
        /// Every completed load is announced here, whichever method started it.
        /// </summary>
        private readonly Subject<SceneModel> loadSubject = new Subject<SceneModel>();

        /// <summary>
        /// Every completed unload is announced here, including unloads of scenes that were not
        /// loaded.
        /// </summary>
        private readonly Subject<SceneModel> unloadSubject = new Subject<SceneModel>();

        private ISceneDataStore SceneDataStore { get; set; }

        public void LoadScene(string sceneName, LoadSceneMode loadSceneMode)
        {
            // This subscribes and drops the subscription, so the load runs without the caller
            // waiting on it.
            LoadSceneAsObservable(sceneName, loadSceneMode).Subscribe();
        }

        public void LoadScene<TEnum>(TEnum sceneName, LoadSceneMode loadSceneMode) where TEnum : struct
        {
            // The project's prefix is added before loading. Loads do not use the suffix matching
            // that unloads do.
            LoadScene(FullQualifiedSceneName(sceneName), loadSceneMode);
        }

        public IObservable<SceneModel> LoadSceneAsObservable(string sceneName, LoadSceneMode loadSceneMode)
        {
            // The store defers its work, so each subscription starts a separate load and a
            // separate notification.
            return SceneDataStore.LoadAsObservable(sceneName, loadSceneMode).Select(_ => Notify(loadSubject, sceneName));
        }

        public IObservable<SceneModel> LoadSceneAsObservable<TEnum>(TEnum sceneName, LoadSceneMode loadSceneMode) where TEnum : struct
        {
            return LoadSceneAsObservable(FullQualifiedSceneName(sceneName), loadSceneMode);
        }

        public void UnloadScene(string sceneName)
        {
            UnloadSceneAsObservable(sceneName).Subscribe();
        }

        public void UnloadScene<TEnum>(TEnum sceneName) where TEnum : struct
        {
            // The enum is resolved against the scenes loaded now, so a prefixed scene such as
            // "Game_Title" is found from Title.
            UnloadScene(ResolveLoadedSceneName(sceneName));
        }

        public IObservable<SceneModel> UnloadSceneAsObservable(string sceneName)
        {
            // When the scene is not loaded, the store completes at once, and the unload is still
            // announced.
            return SceneDataStore.UnloadAsObservable(sceneName).Select(_ => Notify(unloadSubject, sceneName));
        }

        public bool HasLoaded(string sceneName)
        {
            // This checks only the exact name, with no prefix or suffix matching.
            return SceneManager.GetSceneByName(sceneName).isLoaded;
        }

        public bool HasLoaded<TEnum>(TEnum sceneName) where TEnum : struct
        {
            return HasLoaded(ResolveLoadedSceneName(sceneName));
        }

        public IObservable<SceneModel> OnLoadSceneAsObservable()
        {
            return loadSubject;
        }

        public IObservable<SceneModel> OnLoadSceneAsObservable(string sceneName)
        {
            // Names must match exactly; a prefixed scene is not matched by its bare name here.
            return loadSubject.Where(x => x.Name == sceneName);
        }

        /// <summary>Each load of the scene called as the enum, or of one whose name ends with "_" and it.</summary>
        public IObservable<SceneModel> OnLoadSceneAsObservable<TEnum>(TEnum sceneName) where TEnum : struct
        {
            var name = sceneName.ToString();
            // The enum's ToString gives its member name, and suffix matching lets it match any
            // prefixed scene.
            return loadSubject.Where(x => x.Name == name || x.Name.EndsWith("_" + name));
        }

        public IObservable<SceneModel> OnUnloadSceneAsObservable()
        {
            return unloadSubject;
        }

        public IObservable<SceneModel> OnUnloadSceneAsObservable(string sceneName)
        {
            return unloadSubject.Where(x => x.Name == sceneName);
        }

        /// <summary>Each unload of the scene called as the enum, or of one whose name ends with "_" and it.</summary>
        public IObservable<SceneModel> OnUnloadSceneAsObservable<TEnum>(TEnum sceneName) where TEnum : struct
        {
            var name = sceneName.ToString();
            return unloadSubject.Where(x => x.Name == name || x.Name.EndsWith("_" + name));
        }

        private static SceneModel Notify(Subject<SceneModel> subject, string sceneName)
        {
            // A new SceneModel is created for each event. Subscribers to the subject see it before
            // the observable returned to the caller emits it.
            var sceneModel = new SceneModel(sceneName);
            subject.OnNext(sceneModel);
            return sceneModel;
        }

        private static string FullQualifiedSceneName<TEnum>(TEnum sceneName)
        {
            // When no project is set, null interpolates as an empty string. For example, a prefix
            // of "Game_" and Title give "Game_Title", and with no project the result is just
            // "Title".
            return $"{ContextManager.CurrentProject?.SceneNamePrefix}{sceneName}";
        }

        private static string ResolveLoadedSceneName<TEnum>(TEnum sceneName)
        {
            // SceneManager.sceneCount counts only the scenes loaded now, so unloaded build scenes
            // are not considered.
            var names = Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToList();
            var name = sceneName.ToString();
            // An exact name wins, then the first loaded name ending in "_" plus the enum name; if
            // neither exists, the bare name is returned unchanged.
            return names.Contains(name) ? name : names.FirstOrDefault(x => x.EndsWith("_" + name)) ?? name;
        }

        public class Factory : DefaultUseCaseFactory<RoutingUseCase>
        {
            protected override void Initialize(RoutingUseCase instance)
            {
                base.Initialize(instance);
                // Scenes are resolved from the build list, not from asset bundles.
                instance.SceneDataStore = new InBuildSceneDataStore.Factory().Create();
            }
        }
    }
}
