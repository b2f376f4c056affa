/*
 * Back control of the parent title scene: a pointer press followed by a tap, or Escape followed by
 * a tap, unloads the scene. First ends each stream after one value, so each path can fire at most
 * once during this component's life.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityModule;
using UnityEngine.SceneManagement;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Utility;

namespace JalsaTia.Norterel.Presentation.View.TitleParent
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            this
                .OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ =>
                {
                    this.GetPresenter().UnLoadScene();
                })
                .AddTo(this);

            // SkipWhile ignores Escape presses until the Image first accepts raycasts and stops
            // checking after that. Only this path logs an analytics tap before unloading.
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => !GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
                    this.GetPresenter().UnLoadScene();
                })
                .AddTo(this);
        }
    }
}
