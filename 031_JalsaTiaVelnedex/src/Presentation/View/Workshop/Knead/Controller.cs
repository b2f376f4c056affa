/*
 * Runs the knead scene. After the base start it logs the scene view, starts the scene and loops
 * the title music. It then plays the presenter's timeline each time an ingredient goes into the
 * bowl, the bowl is mixed, or the bowl is cleared. Multi-touch is switched off last.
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

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Knead
{
    public class Controller : Controller<Controller, KneadPresenter, KneadPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();

            this.GetPresenter().PlayMusic(MusicName.Title, isLoop:true);

            // All three streams make the same argument-free PlayTimeline call, so what plays on
            // each event is decided inside the presenter.
            this.GetPresenter().BowlIngredientAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().PlayTimeline();
                })
                .AddTo(this);

            this.GetPresenter().BowlMixAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().PlayTimeline();
                })
                .AddTo(this);

            this.GetPresenter().BowlClearAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().PlayTimeline();
                })
                .AddTo(this);

            // With multi-touch disabled, Unity reports a single touch, so a second finger cannot
            // drive a second drag on the ingredients or the bowl.
            Input.multiTouchEnabled = false;
        }
    }
}
