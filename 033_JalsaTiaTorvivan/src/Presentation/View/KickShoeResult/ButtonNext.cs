/*
 * Next button on the kick-shoe result screen, which moves to the next scene when tapped. It waits
 * for its image to fade fully in before registering its activation handler. It accepts only the
 * first pointer-down seen while the image takes raycasts, then logs and calls the presenter once a
 * tap completes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torvivan.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeResult
{
    /// <summary>
    /// [View] ネクストボタン  
    /// </summary>
    public class ButtonNext : UIBehaviour, IButtonView
    {
        [SerializeField]
        private Image _buttonImage = default;

        /// <summary>
        /// 生成時に一度だけ実行されるメソッド
        /// </summary>
        protected override void Start()
        {
            // Alpha is compared with >= 1f, so the handler below is registered on the first frame
            // the fade reaches full opacity; an image that never reaches 1 never registers it.
            base.Start();

            // ボタンの表示状態を監視して、表示終了後にタップ可能にする
            this.ObserveEveryValueChanged(_ => _buttonImage.color.a)
                .Where(_ => _buttonImage.color.a >= 1f)
                .Take(1)
                .Subscribe(_ => this.RegisterEventActivationHandler())
                .AddTo(this);

            // タップ時、次のシーンに移行
            this.OnPointerDownAsObservable()
                .Where(_ => _buttonImage.raycastTarget)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => 
                {
                    FirebaseAnalytics.Instance.LogEventTap("kick_shoe_result", "next");
                    this.GetPresenter().ToNextScene();
                }).AddTo(this);
        }
    }
}
