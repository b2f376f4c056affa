/*
 * Back button for the counter scene, with separate pointer-down and Escape pipelines that each
 * fire once. After the press and the next TapAsObservable value, each logs an analytics tap and
 * calls the counter presenter's back handler. The two pipelines share no state, so each can fire
 * once.
 */
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Counter
{
    /// <summary>
    /// 戻るボタン
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        // ----------------------------
        // 初期化
        // ----------------------------

        protected override void Start()
        {
            base.Start();
            this.StartObservingPointerDown();
            this.StartObservingKeyDown();

        }

        // ----------------------------
        // 監視
        // ----------------------------

        private void StartObservingPointerDown()
        {
            // Unlike the common ButtonBack, this pipeline has no EnableButton check and no
            // presenter flag.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => 
                {
                    FirebaseAnalytics<Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(sceneName: this.GetPresenter().AnalyticsSceneName, item: "back");
                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);

        }

        private void StartObservingKeyDown()
        {
            // SkipWhile drops Escape presses only until the Image first accepts raycasts; after
            // that, every press passes even if raycastTarget turns false again. An Image is
            // required on the same object.
            this.OnKeyDownAsObservable(UnityEngine.KeyCode.Escape)
                .SkipWhile(x => this.gameObject.GetComponent<UnityEngine.UI.Image>().raycastTarget == false)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => 
                    {
                        FirebaseAnalytics<Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(sceneName: this.GetPresenter().AnalyticsSceneName, item: "back_android");
                        this.GetPresenter().OnTapButtonBack();
                    }
                )
                .AddTo(this);
        }
    }
}
