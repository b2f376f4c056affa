using System;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Extension;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.View.Common {
    /// <summary>
    /// チュートリアルビューを閉じるボタン / Button to close the tutorial view
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(SyncAlphaRaycast))]
    public class TutorialCloseButton : UIBehaviour,
            IButtonView
            {
        /// <summary>
        /// チュートリアルのシーン名 / Scene name of tutorial
        /// </summary>
        [SerializeField]
        SceneName TutorialScene;

        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void Start() {
            // チュートリアル未視聴時は無効化 / Disable if you have not watched the tutorial
            Toggle(this.GetPresenter<JalsaTia.Norterel.Presentation.Presenter.IAddtiveTutorialPresenter>().WatchedTutorial(TutorialScene));
            // After the tutorial ends, the button is shown even if it was hidden at start.
            this.GetPresenter<JalsaTia.Norterel.Presentation.Presenter.IAddtiveTutorialPresenter>()
                .OnEndTutorialAsObservable
                .Subscribe(
                    _ => Toggle(true)
                )
                .AddTo(this);

            // 押下を監視 / Observe presses
            this
                .OnPointerDownAsObservable()
                .SelectMany(
                    _ => this
                        .TapAsObservable()
                        .First()
                )
                .Subscribe(
                    _ => {
                        // チュートリアルを閉じる / Close the tutorial
                        this.GetPresenter<JalsaTia.Norterel.Presentation.Presenter.IAddtiveTutorialPresenter>()
                            .NextScene();
                    }
                )
                .AddTo(this);
        }

        /// <summary>
        /// 表示設定 / Display setting
        /// </summary>
        /// <param name="show">表示有無 / Display presence or absence</param>
        private void Toggle(bool show) {
            // アニメーター
            var animator = GetComponent<Animator>();

            // "Show" and "Hide" are used both as animator state names and as trigger names, so
            // both must exist on the controller.
            var state = show ? "Show" : "Hide";
            // The trigger is skipped when layer 0 is already in the target state, so no stale
            // trigger is left to fire later.
            if(animator.GetCurrentAnimatorStateInfo(0).IsName(state)) {
                return;
            }

            // The trigger stays set until the animator uses it.
            animator.SetTrigger(state);
        }
    }
}
