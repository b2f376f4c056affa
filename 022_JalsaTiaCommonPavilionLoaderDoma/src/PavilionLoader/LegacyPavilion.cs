/*
 * Stores the lowercased project name under the DirectLaunch player preference and saves it. It
 * then stops the music, destroys the shared audio and event objects, and clears the same cached
 * instances as the experimental loader. Last, it loads the Main scene.
 */
using CAFU.Music.Domain.Component;
using CAFU.Music.Domain.Model;
using CAFU.Routing.Data.DataStore;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalsaTia.Common.PavilionLoader.Domain.UseCase.PavilionLoader
{
    public class LegacyPavilion: IPavilionLoader
    {
        public LegacyPavilion(ProjectName projectName)
        {
            ProjectName = projectName;
        }

        private ProjectName ProjectName { get; }
        private const string PrefsKeyDirectLaunch = "DirectLaunch";

        public void Load()
        {
            // ToString gives the enum member name, so Academy is stored as academy.
            PlayerPrefs.SetString(PrefsKeyDirectLaunch, ProjectName.ToString().ToLower());
            // Save writes the preference out now, before the scene change below.
            PlayerPrefs.Save();
            
            var musicPlayer = Object.FindObjectOfType<MusicPlayer>();
            musicPlayer?.GetComponent<AudioSource>().Stop();

            Object.Destroy(GameObject.Find("SingletonAudioListener"));
            Object.Destroy(GameObject.Find("SingletonEventSystem"));
            Object.Destroy(GameObject.Find("MusicPlayer"));
            CAFU.Core.Utility.Factory<TransitionUseCase>.Destroy();
            CAFU.Core.Utility.Factory<RoutingUseCase>.Destroy();
            CAFU.Core.Utility.Factory<InBuildSceneDataStore>.Destroy();
            CAFU.Core.Utility.Factory<MusicModel>.Destroy();
            // Single mode, so every open scene is unloaded.
            SceneManager.LoadScene("Main");
        }
    }
}
