/*
 * Process-wide entry point that forwards Unity's scene load and unload events as observables and
 * keeps one Project per name. Instance creates the Manager on first use, and only then are the
 * SceneManager handlers attached, so events raised before that first access are not seen.
 * Project's constructor subscribes to the unload stream through Instance, and Project's load and
 * unload methods read their results from these streams filtered by scene name.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityModule.ProjectManagement.Loader;

namespace UnityModule.ProjectManagement
{
    public class Manager
    {
        private static Manager instance;
        private Dictionary<string, Project> projectLoaderMap;

        /// <summary>
        /// Subjects are hot, so subscribers receive only events raised after they subscribe.
        /// </summary>
        private readonly Subject<Scene> streamSceneLoaded = new Subject<Scene>();
        private readonly Subject<Scene> streamSceneUnloaded = new Subject<Scene>();

        private Manager()
        {
            SceneManager.sceneLoaded += SceneLoaded;
            SceneManager.sceneUnloaded += SceneUnloaded;
        }

        public static Manager Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new Manager();
                }
                return instance;
            }
            set { instance = value; }
        }

        private Dictionary<string, Project> ProjectLoaderMap
        {
            get
            {
                if ( projectLoaderMap == null )
                {
                    projectLoaderMap = new Dictionary<string, Project>();
                }
                return projectLoaderMap;
            }
        }

        /// <summary>
        /// The first request for a name creates its Project; later requests return the same object,
        /// so its loaded-bundle state is shared between callers.
        /// </summary>
        public Project GetProjectLoader(string projectName)
        {
            if ( ProjectLoaderMap.ContainsKey(projectName) == false )
            {
                ProjectLoaderMap[projectName] = new Project { Name = projectName };
            }

            return ProjectLoaderMap[projectName];
        }

        public IObservable<Scene> OnSceneLoadAsObservable()
        {
            return streamSceneLoaded.AsObservable();
        }

        public IObservable<Scene> OnSceneLoadAsObservable(string sceneName)
        {
            return OnSceneLoadAsObservable()
                .Where(x => x.name == sceneName);
        }

        public IObservable<Scene> OnSceneUnloadAsObservable()
        {
            return streamSceneUnloaded.AsObservable();
        }

        public IObservable<Scene> OnSceneUnloadAsObservable(string sceneName)
        {
            return OnSceneUnloadAsObservable()
                .Where(x => x.name == sceneName);
        }
        
        private void SceneLoaded(Scene scene, LoadSceneMode loadSceneMode)
        {
            streamSceneLoaded.OnNext(scene);
        }
        
        private void SceneUnloaded(Scene scene)
        {
            streamSceneUnloaded.OnNext(scene);
        }
    }
}
