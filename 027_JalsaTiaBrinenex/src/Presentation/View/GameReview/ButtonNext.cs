/*
 * Forwards a tap on the GameReview next button to the presenter, logging the tap to Firebase
 * Analytics first.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Extension;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Resource;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>;

namespace JalsaTia.Brinenex.Presentation.View.GameReview
{
    /// <summary>
    /// GameReview 次へボタン
    /// </summary>
    public class ButtonNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);

            // Each pointer down waits for a single tap. With no throttle here, every down-and-tap
            // pair reaches OnClickButtonNext.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("game_review", "next");
                    
                    this.GetPresenter().OnClickButtonNext();
                });
        }
    }
}
