/*
 * Drives one jump-circle session through the presenter. It plays the main music and builds the
 * stage at the Approach level. State changes are chained: the tutorial's unload leads to Ready,
 * Ready plays the ShowGameSign timeline, that timeline's stop leads to Play, and Result switches
 * music and loads the result scene. ViewExtension lets every view in this scene reach the same
 * presenter.
 */
using CAFU.Core.Presentation.View;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Presentation.Presenter;
using CAFU.Routing.Domain.Model;
using JalsaTia.Torvivan.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using static JalsaTia.Torvivan.Data.Entity.TimelineEntity;
using System;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    public class Controller
        : Controller<Controller, JumpCirclePresenter, JumpCirclePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("jump_circle");

            Presenter.PlayMusic(MusicName.Main);

            Presenter.CreateStage(LevelType.Approach);

            // AddTo(this) disposes each subscription together with this component, so handlers do
            // not outlive the scene.
            Presenter.OnUnLoadTutorialSceneAsObservable().Subscribe(_ =>
            {
                Presenter.Ready();
            }).AddTo(this);

            Presenter.OnChangeGameStateReadyObservable().Subscribe(_ =>
            {
                Presenter.GetPlayableDirector(TimelineName.JumpCircle.ShowGameSign).Play();
            }).AddTo(this);

            // Subscribed once; every time ShowGameSign stops, Play is called.
            Presenter.GetPlayableDirector(TimelineName.JumpCircle.ShowGameSign).OnGraphStopAsObservable().Subscribe(_ =>
            {
                Presenter.Play();
            }).AddTo(this);

            Presenter.OnChangeGameStatePlayObservable().Subscribe(_ =>
            {
                Presenter.PlayMusic(MusicName.Jump);
            }).AddTo(this);

            Presenter.OnChangeGameStateResultObservable().Select(_ => Presenter).Subscribe(presenter =>
            {
                presenter.PlayMusic(MusicName.Main);
                // Volume drops to 0.3 after switching back to the main music and before the result
                // scene loads.
                presenter.SetVolume(0.3f);

                presenter.LoadResultScene();
            }).AddTo(this);

            // Loading the tutorial comes last so every subscription above already exists when its
            // unload fires.
            Presenter.LoadTutorialScene();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is unused; every call returns the presenter held by
        /// Controller.Instance, so that instance must exist first.
        /// </summary>
        public static JumpCirclePresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
