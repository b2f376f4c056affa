/*
 * Title start button: each pointer down waits for one tap from TapAsObservable. That tap logs a
 * "title"/"start" tap and forwards the click to the title presenter's OnClickButtonStart. The
 * subscription is disposed with this component.
 */
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.Title {
    /// <summary>
    /// タイトルのスタートボタン
    /// </summary>
    public class ButtonStart : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();
            this.RegisterEventActivationHandler();
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("title", "start");
                    this.GetPresenter().OnClickButtonStart();
                })
                .AddTo(this);
        }
    }
}
