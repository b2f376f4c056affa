/*
 * Title parent button: each pointer down waits for a single tap from TapAsObservable. That tap
 * logs a "title"/"parent" tap and has the title presenter load the parent scene. The subscription
 * is disposed with this component.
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
    /// タイトルの保護者ボタン
    /// </summary>
    public class ButtonParent : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();
            this.RegisterEventActivationHandler();
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("title", "parent");
                    this.GetPresenter().LoadTitleParentScene();
                })
                .AddTo(this);
        }
    }
}
