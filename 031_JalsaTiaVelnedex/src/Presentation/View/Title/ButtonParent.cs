/*
 * Title-screen parent button: on start it plays the "Show" animation, turns on event activation,
 * and turns a press into a logged "parent" tap followed by loading the title parent scene.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Velnedex.Presentation.Presenter.Launcher;
using JalsaTia.Common.Button.Presentation.View;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using System;
using UniRx;
using UnityEngine;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;
using JalsaTia.Velnedex.Data.Repository;

namespace JalsaTia.Velnedex.Presentation.View.Title
{
    public class ButtonParent : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            GetComponent<Animator>().SetTrigger("Show");

            this.RegisterEventActivationHandler(true);

            // ThrottleFirst drops further pointer downs for one second after one is accepted. Each
            // accepted press then waits for the first TapAsObservable emission, with both flags
            // true, before logging and loading.
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(true, true).First())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "parent");
                    this.GetPresenter().LoadTitleParentScene();
                })
                .AddTo(this);
        }
    }
}
