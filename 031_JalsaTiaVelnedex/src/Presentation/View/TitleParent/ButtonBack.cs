/*
 * Handles the back button of the title parent scene: a pointer press or an Escape key press logs a
 * back tap and asks the TitleParentPresenter to unload the scene. In each path, First() comes
 * before SelectMany, so only the first qualifying input is observed.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.TitleParent
{
    /// <summary>タイトル親シーンの戻るボタンクラス</summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);
            // Because First() comes before SelectMany, only the first pointer press is observed.
            // Every value TapAsObservable then emits still calls UnLoadScene, since the inner
            // sequence is not limited.
            this
                .OnPointerDownAsObservable()
                .First()
                .SelectMany(_ =>
                {
                    return this.TapAsObservable(true, true);
                })
                .Subscribe(_ =>
                {
                    Utility.FirebaseAnalytics.Instance.LogEventTap(
                        sceneName: this.GetPresenter().AnalyticsSceneName,
                        item: "back"
                    );

                    this.GetPresenter().UnLoadScene();
                })
                .AddTo(gameObject);

            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => !GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ =>
                {
                    return this.TapAsObservable(true, true);
                })
                .Subscribe(_ =>
                {
                    Utility.FirebaseAnalytics.Instance.LogEventTap(
                        sceneName: this.GetPresenter().AnalyticsSceneName,
                        item: "back_android"
                    );

                    this.GetPresenter().UnLoadScene();
                })
                .AddTo(gameObject);
        }
    }
}
