/*
 * Tutorial close button whose visibility follows the presenter's watched-tutorial stream. The
 * first tap or Escape press, followed by the first TapAsObservable value, logs an analytics tap
 * and asks the presenter to close the tutorial. There is no presenter flag gate here, only
 * Take(1), so it fires once per instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using JalsaTia.Evreto.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Common
{
    /// <summary>
    /// チュートリアルを閉じるボタン
    /// </summary>
    public class ButtonCloseTutorial : UIBehaviour, IButtonView
    {
        // ----------------------------
        // 初期化
        // ----------------------------

        protected override void Start()
        {
            base.Start();
            this.StartObservingTapButton();

            var presenter = this.GetPresenter<ICloseTutorialButtonPresenter>();

            // Each value sets the active state directly. False hides the button, and EnableButton
            // checks activeSelf, so OnTapOrEscapeAsObservable then lets no press through.
            presenter.OnChangeHasWatchedTutorialAsObservable()
                .Subscribe(watched => this.gameObject.SetActive(watched));

            presenter.OnWatchedTutorialAsObservable()
                .Subscribe(_ => presenter.Watched());
        }

        // ----------------------------
        // 監視
        // ----------------------------

        private void StartObservingTapButton()
        {
            this.OnTapOrEscapeAsObservable()
                .Take(1)
                .SelectMany(isTap => this.TapAsObservable().Take(1).Select(_ => isTap))
                .Subscribe(isTap => {
                    // The presenter is fetched when the tap happens rather than captured from
                    // Start.
                    var presenter = this.GetPresenter<ICloseTutorialButtonPresenter>();
                    FirebaseAnalytics<Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        sceneName: presenter.AnalyticsSceneName, 
                        item: isTap ? "close" : "close_android"
                    ); 
                    presenter.OnTapButtonCloseTutorial();
                })
                .AddTo(this);
        }
    }
}
