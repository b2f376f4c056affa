/*
 * Runs the splash scene's start-up chain. The nested factory fills in the use cases before the
 * presenter is used. StartScene then links initialization to the splash use case and loads the
 * router scene on top of the splash scene. OnFinishFadeOut removes the splash scene afterwards.
 * StartScene relies on the factory having run, because every subscription reads a use case that
 * Initialize assigns.
 */
#region

using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Application.Extension;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using System;
using UniRx;
using UnityEngine;
using CAFU.Core.Utility;
using UnityEngine.SceneManagement;

#endregion

namespace JalsaTia.Top.Presentation.Presenter
{
    /// <inheritdoc cref="ITimelinePresenter{TimelineNameEnum,TimelineDataEntity}" />
    /// <summary>
    ///     Presenter for SplashScene
    /// </summary>
    public class SplashPresenter : ITimelinePresenter<TimelineName.Splash, TimelineEntity.Splash>
    {
        #region Properties

        /// <summary>
        ///     TimelineUseCase property
        /// </summary>
        public ITimelineUseCase<TimelineName.Splash, TimelineEntity.Splash> TimelineUseCase { get; private set; }

        private IDynamicLinkUseCase DynamicLinkUseCase { get; set; }

        /// <summary>
        ///     SplashUseCase property
        /// </summary>
        private ISplashUseCase SplashUseCase { get; set; }

        /// <summary>
        ///     InitializeUseCase property
        /// </summary>
        private IInitializeUseCase InitializeUseCase { get; set; }

        /// <summary>
        ///     RoutingUseCase property
        /// </summary>
        private IRoutingUseCase RoutingUseCase { get; set; }
        //=========================================================================================
        // ITimelinePresenter<TimelineNameEnum.Splash, TimelineDataEntity.Splash> members
        //=========================================================================================

        public IObservable<Unit> OnBeginTransitionAsObservable => SplashUseCase.OnBeginTransitionAsObservable;

        /// <summary>
        /// Forwards the end of the splash animation to the splash use case, which decides when its
        /// ready and transition signals fire.
        /// </summary>
        public void FinishSplashAnimation()
        {
            SplashUseCase.FinishSplash();
        }
        #endregion Properties

        #region Member Method

        /// <summary>
        ///     Start scene process
        /// </summary>
        public void StartScene()
        {
            // Two separate subscriptions are registered on the same initialization-finished
            // observable. Each signal calls FinishInitialize here and BeginTransition in the
            // second handler below.
            InitializeUseCase.OnFinishInitializeAsObservable.Subscribe(_ =>
            {
                SplashUseCase.FinishInitialize();
            });

            SplashUseCase.OnReadyToLoadMainAsObservable.Subscribe(_ =>
            {
                // Additive mode keeps the splash scene loaded beneath the router scene. The splash
                // scene stays until OnFinishFadeOut unloads it, so the splash stays visible while
                // routing begins.
                RoutingUseCase.LoadScene(SceneName.Splash_Router, LoadSceneMode.Additive);
            });

            InitializeUseCase.OnFinishInitializeAsObservable.Subscribe(_ =>
            {
                SplashUseCase.BeginTransition();
            });
        }

        /// <summary>
        ///     Unload splash scene after fade out
        /// </summary>
        public void OnFinishFadeOut()
        {
            // Only the splash scene is unloaded here. The router scene loaded in StartScene is
            // left running.
            RoutingUseCase.UnloadScene(SceneName.Splash);
        }

        #endregion Member Method

        #region Factory

        /// <inheritdoc />
        /// <summary>
        ///     Factory class for SplashPresenter
        /// </summary>
        public new class Factory : DefaultPresenterFactory<SplashPresenter>
        {
            /// <summary>
            ///     Initialize process
            /// </summary>
            /// <param name="instance">SplashPresenter instance</param>
            protected override void Initialize(SplashPresenter instance)
            {
                // The base initialization runs before any use case is assigned. After that, every
                // use case property is set before Initialize returns.
                base.Initialize(instance);

                instance.DynamicLinkUseCase = new DynamicLinkUseCase.Factory().Create();
                instance.SplashUseCase = new SplashUseCase.Factory().Create();
                instance.InitializeUseCase = new InitializeUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();

                // The timeline use case uses the same splash name and entity types as the
                // presenter's timeline interface.
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Splash, TimelineEntity.Splash>.Factory()
                    .Create();
            }
        }

        #endregion Factory
    }
}
