/*
 * Runs the noodle machine scene. After the base start it logs the scene view, starts the scene and
 * loops the title music. It then plays the presenter's timeline whenever the handle count changes
 * or the machine's cut or put streams emit, and it disables multi-touch last.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.AssetBundle;
using JalsaTia.Velnedex.Presentation.Presenter.Index;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using UnityModule;
using UniRx;
using System.Runtime.CompilerServices;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Projects;
using JalsaTia.Common.Projects.Presentation.Presenter;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.NoodleMachine
{
    public class Controller : Controller<Controller, NoodleMachinePresenter, NoodleMachinePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();

            this.GetPresenter().PlayMusic(MusicName.Title, isLoop:true);

            // Every emission of the handle-count stream calls PlayTimeline, so the presenter is
            // asked to play once per change rather than once at the end.
            this.GetPresenter().OnChangeHandleCountAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().PlayTimeline();
                })
                .AddTo(this);

            this.GetPresenter().NoodleMachineCutAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().PlayTimeline();
                })
                .AddTo(this);

            this.GetPresenter().NoodleMachinePutAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().PlayTimeline();
                })
                .AddTo(this);

            Input.multiTouchEnabled = false;
        }
    }
}
