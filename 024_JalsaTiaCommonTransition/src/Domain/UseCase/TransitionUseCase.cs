/*
 * Runs a scene change behind an additively loaded transition scene, as a handshake between this
 * use case and the views. Transition loads the transition scene and signals show. The view then
 * reports that its show animation finished, every tracked scene is unloaded, the target is loaded
 * and hide is signalled. The view's report that the hide animation ended unloads the transition
 * scene. Each signal is a BehaviorSubject<bool> that starts false and passes on only true values,
 * and a static list of loaded scene names, fed by routing events, decides what gets unloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using UniRx;
using UnityEngine.SceneManagement;

namespace JalsaTia.Common.Transition.Domain.UseCase
{
    public class TransitionUseCase : ITransitionUseCase
    {
        const string DefaultTransitionSceneName = "Common_Transition";
        /// <summary>
        /// Read each time a routing event or load runs, so a name set through
        /// SetTransitionSceneName applies to later filters and transitions.
        /// </summary>
        static string TransitionSceneName { get; set; } = DefaultTransitionSceneName;
        /// <summary>
        /// Static, so every instance shares the same scene names; the add and remove guards keep it
        /// free of duplicates.
        /// </summary>
        static List<string> ActiveSceneNameList { get; } = new List<string>();

        IRoutingUseCase RoutingUseCase { get; set; }
        Subject<Unit> PlayGimmickSubject { get; set; }
        /// <summary>
        /// BehaviorSubjects replay their latest value, so a view that subscribes after Show has
        /// fired still receives the true value.
        /// </summary>
        BehaviorSubject<bool> ReadyToShowSubject { get; set; }
        BehaviorSubject<bool> ReadyToHideSubject { get; set; }
        BehaviorSubject<bool> ReadyToToggleSceneSubject { get; set; }
        BehaviorSubject<bool> ReadyToRemoveTransitionSubject { get; set; }

        // --------------------------------------------------
        // Public Method
        // --------------------------------------------------

        public void Transition(string sceneName)
        {
            // Fresh subjects drop every subscriber from the previous transition and reset all
            // flags to false, so views must subscribe after this call.
            ResetSubjects();

            // シーンの遷移
            ReadyToToggleSceneSubject
                .Where(x => x)
                .SelectMany(_ =>
                {
                    // Example: with the list holding "Title", Transition("Game") unloads "Title",
                    // waits for every unload, then loads "Game" additively and signals hide.
                    return Observable
                        .WhenAll(ActiveSceneNameList.Select(activeSceneName => RoutingUseCase.UnloadSceneAsObservable(activeSceneName)));
                })
                .SelectMany(_ => RoutingUseCase.LoadSceneAsObservable(sceneName, LoadSceneMode.Additive))
                .Subscribe(_ => { Hide(); });

            // Unloading the transition scene ends the sequence; it waits for the view's report
            // that the hide animation finished.
            ReadyToRemoveTransitionSubject
                .Where(x => x)
                .Subscribe(_ => { RoutingUseCase.UnloadScene(TransitionSceneName); });

            // Both subscriptions above attach before the transition scene loads, so the views
            // inside it can only report back into subjects that are already watched.
            RoutingUseCase
                .LoadSceneAsObservable(TransitionSceneName, LoadSceneMode.Additive)
                .Subscribe(_ => { Show(); });
        }

        public void ReadyToToggleScene() { ReadyToToggleSceneSubject.OnNext(true); }
        public void ReadyToRemoveTransition() { ReadyToRemoveTransitionSubject.OnNext(true); }

        /// <summary>
        /// Where drops the initial false, so subscribers are told only once the state becomes
        /// ready.
        /// </summary>
        public IObservable<Unit> OnReadyToShowAsObservable() { return ReadyToShowSubject.Where(x => x).AsUnitObservable(); }
        public IObservable<Unit> OnReadyToHideAsObservable() { return ReadyToHideSubject.Where(x => x).AsUnitObservable(); }

        public void PlayGimmickAnimation() { PlayGimmickSubject.OnNext(Unit.Default); }
        public IObservable<Unit> OnPlayGimmickAnimationAsObservable() { return PlayGimmickSubject.AsObservable(); }

        public static void SetTransitionSceneName(string transitionSceneName) { TransitionSceneName = transitionSceneName; }

        // --------------------------------------------------
        // Initialize
        // --------------------------------------------------

        void Initialize()
        {
            ResetSubjects();
            // Since the list is static, clearing it drops names left by any earlier instance.
            ActiveSceneNameList.Clear();

            // 管理しているシーンの情報を登録
            RoutingUseCase
                .OnLoadSceneAsObservable()
                .Where(x => x.Name != TransitionSceneName)
                .Subscribe(x => { AddLoadedSceneName(x.Name); });
            // The transition scene is filtered out so it is never unloaded as one of the scenes
            // being replaced.
            RoutingUseCase
                .OnUnloadSceneAsObservable()
                .Where(x => x.Name != TransitionSceneName)
                .Subscribe(x => { RemoveLoadedSceneName(x.Name); });

            // 登録漏れしているシーン情報を登録
            for (var i = 0; i < SceneManager.sceneCount; i++) { AddLoadedSceneName(SceneManager.GetSceneAt(i).name); }
        }

        // --------------------------------------------------
        // Private Method
        // --------------------------------------------------

        /// <summary>
        /// 表示
        /// </summary>
        void Show() { ReadyToShowSubject.OnNext(true); }

        /// <summary>
        /// 非表示
        /// </summary>
        void Hide() { ReadyToHideSubject.OnNext(true); }

        static void AddLoadedSceneName(string sceneName)
        {
            // Adding a name that is already present does nothing.
            if (!ActiveSceneNameList.Contains(sceneName))
            {
                ActiveSceneNameList.Add(sceneName);
            }
        }

        static void RemoveLoadedSceneName(string sceneName)
        {
            // Removing a name that is not present does nothing.
            if (ActiveSceneNameList.Contains(sceneName))
            {
                ActiveSceneNameList.Remove(sceneName);
            }
        }

        void ResetSubjects()
        {
            PlayGimmickSubject = new Subject<Unit>();
            ReadyToShowSubject = new BehaviorSubject<bool>(false);
            ReadyToHideSubject = new BehaviorSubject<bool>(false);
            ReadyToToggleSceneSubject = new BehaviorSubject<bool>(false);
            ReadyToRemoveTransitionSubject = new BehaviorSubject<bool>(false);
        }

        // --------------------------------------------------
        // Factory
        // --------------------------------------------------

        public class Factory : DefaultUseCaseFactory<TransitionUseCase>
        {
            protected override void Initialize(TransitionUseCase instance)
            {
                base.Initialize(instance);
                instance.RoutingUseCase = new CAFU.Routing.Domain.UseCase.RoutingUseCase.Factory().Create();
                // Routing is assigned first because Initialize subscribes to its load and unload
                // events.
                instance.Initialize();
            }
        }
    }
}
