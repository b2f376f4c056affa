using System;
using CAFU.Core.Data.DataStore;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CAFU.Routing.Data.DataStore
{
    public interface ISceneDataStore : ISingletonDataStore
    {
        IObservable<Unit> LoadAsObservable(string sceneName, LoadSceneMode mode);

        IObservable<Unit> UnloadAsObservable(string sceneName);
    }

    /// <summary>Loads and unloads scenes through SceneManager; each observable completes when the operation has.</summary>
    public abstract class SceneDataStore : ISceneDataStore
    {
        public IObservable<Unit> LoadAsObservable(string sceneName, LoadSceneMode mode)
        {
            return Observable.Defer(() => SceneManager.LoadSceneAsync(sceneName, mode).AsObservable().AsUnitObservable());
        }

        public IObservable<Unit> UnloadAsObservable(string sceneName)
        {
            return Observable.Defer(() => SceneManager.GetSceneByName(sceneName).isLoaded
                ? SceneManager.UnloadSceneAsync(sceneName).AsObservable().AsUnitObservable()
                : Observable.ReturnUnit());
        }
    }

    /// <summary>Scenes listed in the build.</summary>
    public class InBuildSceneDataStore : SceneDataStore
    {
        public class Factory : DefaultDataStoreFactory<InBuildSceneDataStore>
        {
        }
    }

    /// <summary>Scenes that come from downloaded asset bundles; loaded by name once their bundle is in.</summary>
    public class AssetBundleSceneDataStore : SceneDataStore
    {
        public class Factory : DefaultDataStoreFactory<AssetBundleSceneDataStore>
        {
        }
    }
}
