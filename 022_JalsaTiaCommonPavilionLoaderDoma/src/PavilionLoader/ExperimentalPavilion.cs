/*
 * Stops any playing music and destroys the shared audio listener, event system and music player
 * objects. It also clears the cached transition, routing, in-build scene store and music model
 * instances, then loads the Academy_Title scene in single mode.
 */
using CAFU.Music.Domain.Component;
using CAFU.Music.Domain.Model;
using CAFU.Routing.Data.DataStore;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalsaTia.Common.PavilionLoader.Domain.UseCase.PavilionLoader
{
    public class ExperimentalPavilion: IPavilionLoader
    {
        public ExperimentalPavilion()
        {
            // Do nothing
        }

        public void Load()
        {
            var musicPlayer = Object.FindObjectOfType<MusicPlayer>();
            // The null-conditional skips stopping when no MusicPlayer exists in the scene.
            musicPlayer?.GetComponent<AudioSource>().Stop();

            Object.Destroy(GameObject.Find("SingletonAudioListener"));
            Object.Destroy(GameObject.Find("SingletonEventSystem"));
            Object.Destroy(GameObject.Find("MusicPlayer"));
            CAFU.Core.Utility.Factory<TransitionUseCase>.Destroy();
            CAFU.Core.Utility.Factory<RoutingUseCase>.Destroy();
            CAFU.Core.Utility.Factory<InBuildSceneDataStore>.Destroy();
            CAFU.Core.Utility.Factory<MusicModel>.Destroy();
            SceneManager.LoadScene("Academy_Title");
        }
    }
}
