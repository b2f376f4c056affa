/*
 * Makes a card face tappable. On Start it registers with the event activation system and begins
 * watching presses. A press counts only while the card at index is unlocked and no card detail is
 * loaded. The next completed tap then logs an analytics tap and passes the index to the
 * presenter's OnTapCard.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Life.Presentation.View.Card
{
    public class ButtonCardFace : UIBehaviour, IButtonView, IView
    {
        /// <summary>
        /// Set in the Inspector; it identifies the card for the unlock check, the analytics label
        /// and OnTapCard.
        /// </summary>
        [SerializeField]
        private int index = default;
        private int Index => index;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            StartObservingOnPointerDown();
        }

		/// <summary>
		/// カードのタップを監視
		/// </summary>
		private void StartObservingOnPointerDown()
		{
			// The filters are checked at pointer-down, and SelectMany then waits for the first
			// tap. The conditions are not checked again when the tap completes.
			this.OnPointerDownAsObservable()
                .Where(_ => this.GetPresenter().IsLalapiCardUnlocked(Index))
                .Where(_ => this.GetPresenter().IsCardDetailLoaded == false)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // The label is the index as text; for example, index 3 logs the label "3"
                    // under the "card" name.
                    FirebaseAnalytics<JalsaTia.Life.Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "card", Index.ToString());
                    this.GetPresenter().OnTapCard(Index);
                })
				.AddTo(this);
		}
    }
}
