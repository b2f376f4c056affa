/*
 * Coordinates an on-demand download. Run opens the download scene, waits until it is visible,
 * initializes the project through its loader, unloads the previous scene, then loads the target
 * scene and signals completion. Progress from the project loader is relayed through a
 * ReactiveProperty that views observe. SceneVisibility tracks whether the download scene is up.
 * Views in that scene subscribe to OnDownloadFinished and call UnloadScene when their hide
 * animation ends, which sets visibility back to false.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using UniRx;
using UnityModule.ProjectManagement;
using UnityModule;

namespace JalsaTia.Common.Manager
{

public class Download : UnityModule.Singleton<Download>
{

    /// <summary>
    /// Turns IProgress&lt;float&gt; reports into a ReactiveProperty, so a late subscriber
    /// immediately gets the latest value, starting at 0.
    /// </summary>
    public class ProgressNotifier : IProgress<float>
    {
        private ReactiveProperty<float> progress;

        public ReactiveProperty<float> Progress
        {
            get
            {
                if (this.progress == null)
                {
                    this.progress = new ReactiveProperty<float>(0.0F);
                }
                return this.progress;
            }

            set
            {
                this.progress = value;
            }
        }

        public void Report(float value)
        {
            this.Progress.Value = value;
        }

        public IObservable<float> AsObservable()
        {
            return this.Progress.AsObservable();
        }
    }

    private const string PROJECT_NAME = "Common";
    private const string SCENE_NAME = "Common_Download_Legacy";

    /// <summary>
    /// Becomes true one frame after the download scene finishes loading and false after it is
    /// unloaded; Run waits on the first true.
    /// </summary>
    ReactiveProperty<bool> sceneVisibility;

    public ReactiveProperty<bool> SceneVisibility
    {
        get
        {
            if (this.sceneVisibility == null)
            {
                this.sceneVisibility = new ReactiveProperty<bool>(false);
            }
            return this.sceneVisibility;
        }

        set
        {
            this.sceneVisibility = value;
        }
    }

    ProgressNotifier progress;

    public ProgressNotifier Progress
    {
        get
        {
            if (this.progress == null)
            {
                this.progress = new ProgressNotifier();
            }
            return this.progress;
        }

        set
        {
            this.progress = value;
        }
    }

    /// <summary>
    /// Replaced by each Run, so only subscribers attached after that Run receive its completion.
    /// </summary>
    Subject<Unit> streamDownloadFinished;

    public Subject<Unit> StreamDownloadFinished
    {
        get
        {
            if (this.streamDownloadFinished == null)
            {
                this.streamDownloadFinished = new Subject<Unit>();
            }
            return this.streamDownloadFinished;
        }

        set
        {
            this.streamDownloadFinished = value;
        }
    }

    public IObservable<Unit> OnSceneShown()
    {
        // ReactiveProperty replays its current value, so subscribing while the scene is already
        // visible emits at once.
        return this.SceneVisibility.Where(x => x == true).AsUnitObservable();
    }

    public IObservable<Unit> OnSceneHidden()
    {
        return this.SceneVisibility.Where(x => x == false).AsUnitObservable();
    }

    public IObservable<Unit> OnDownloadFinished()
    {
        return this.StreamDownloadFinished.AsObservable();
    }

    /// <summary>
    /// ダウンロード開始
    /// </summary>
    /// <param name="projectName">初期化する際のプロジェクト名</param>
    /// <param name="sceneName">ダウンロード完了後にロードするシーン名</param>
    /// <param name="unloadProjectName">アンロードするシーンのプロジェクト名</param>
    /// <param name="unloadSceneName">ダウンロード完了後にアンロードするシーン名</param>
    public void Run(string projectName, string sceneName, string unloadProjectName, string unloadSceneName)
    {
        // A fresh subject per run. Anything subscribed to the previous subject will not see this
        // run's completion, which is why views subscribe only after the download scene has loaded.
        this.StreamDownloadFinished = new Subject<Unit>();
        // Reset before the chain below subscribes; a leftover true would be replayed and start the
        // fetch before the download scene was loaded again.
        this.SceneVisibility.Value = false;

        // Views bound to Progress restart at 0: the bar empties and the mask returns to alpha 0.5.
        this.Progress.Report(0.0F);
        // Each Run adds a subscription that forwards the loader's total progress into Progress.
        UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader(projectName).TotalProgressNotifier.AsObservable().Subscribe(this.Progress.Report);

        // First() takes only the first visible notification, so the fetch, unload and scene load
        // happen once per Run.
        this.SceneVisibility
            .Where(x => x == true)
            .First()
            .SelectMany(_ => this.Fetch(projectName))
            .Subscribe(_ =>
            {
                // The old scene is unloaded only after initialization finishes, and the target
                // scene loads only after that unload reports.
                UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader(unloadProjectName).UnloadSceneAsObservable(unloadSceneName)
                .Subscribe(__ =>
                {
                    this.Start(projectName, sceneName);
                });
            });

        // Called last so the visibility chain above is already listening when LoadScene sets
        // SceneVisibility to true.
        this.LoadScene();
    }

    /// <summary>
    /// オンデマンドデータ取得開始
    /// </summary>
    public IObservable<Unit> Fetch(string projectName)
    {
        return UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader(projectName).InitializeAsObservable();
    }

    /// <summary>
    /// シーンロード開始
    /// </summary>
    public void Start(string projectName, string sceneName)
    {
        UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader(projectName).LoadSceneAsObservable(sceneName, LoadSceneMode.Additive).Subscribe(_ =>
        {
            // Completion is signalled after the target scene has loaded, not when the data fetch
            // ends.
            this.StreamDownloadFinished.OnNext(Unit.Default);
        });
    }

    /// <summary>
    /// ダウンロード用シーンロード
    /// </summary>
    public void LoadScene()
    {
        // DelayFrame(1) sets visibility true one frame after the load observable reports.
        UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader(PROJECT_NAME).LoadSceneAsObservable(SCENE_NAME, LoadSceneMode.Additive).DelayFrame(1).Subscribe(_ =>
        {
            this.SceneVisibility.Value = true;
        });
    }

    /// <summary>
    /// ダウンロード用シーンアンロード
    /// </summary>
    public void UnloadScene()
    {
        UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader(PROJECT_NAME).UnloadSceneAsObservable(SCENE_NAME).Subscribe(_ =>
        {
            this.SceneVisibility.Value = false;
        });
    }
}
}
