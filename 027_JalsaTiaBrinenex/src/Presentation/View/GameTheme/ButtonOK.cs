/*
 * Lets the player confirm the game theme screen with the OK button. Start wires up three
 * behaviours. The blue image's raycastTarget follows the shared EventActivator's activate and
 * deactivate streams. The end of the GameTheme Show timeline calls Activate on that activator. A
 * pointer-down followed by a tap logs an analytics event and forwards the click to the GameTheme
 * presenter. Every subscription is tied to this component with AddTo.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.GameTheme
{
	using System.Linq;
	using UniRx;
	using UniRx.Triggers;
	using UnityEngine;
	using UnityEngine.EventSystems;
    using CAFU.Timeline.Presentation.Presenter;
    using TimelineName = JalsaTia.Brinenex.Domain.Enumerates.TimelineName;
    using Common.Button.Presentation.View;

	public class ButtonOK : UIBehaviour, CAFU.Core.Presentation.View.IView, IButtonView
	{
        #region Editor

        /// <summary>
        /// While this Image's raycastTarget is false, Unity's UI raycasts skip it, so it stops
        /// catching pointer input.
        /// </summary>
        [SerializeField]
        private UnityEngine.UI.Image buttonBlue = default;

        private UnityEngine.UI.Image ButtonBlue { get { return this.buttonBlue; } }

        #endregion

        protected override void Start()
        {
            base.Start();

            var eventActivator = UnityModule.Singleton<UnityModule.EventActivator>.Instance;

            // アクティベート時のハンドリング
            eventActivator.OnActivateAsObservable()
                .Subscribe(_ => {
                    this.ButtonBlue.raycastTarget = true;
                })
                .AddTo(this);

            // ディアクティベート時のハンドリング
            eventActivator.OnDeactivateAsObservable()
                .Subscribe(_ => {
                    this.ButtonBlue.raycastTarget = false;
                })
                .AddTo(this);

            this.GetPresenter().GetPlayableDirector(TimelineName.GameTheme.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
                })
                .AddTo(this);

            // 「OK」ボタンのハンドリング
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    // Each pointer-down waits for only one tap before the click is reported.
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("game_theme", "ok");
                    this.GetPresenter().OnClickButtonOK();
                })
                .AddTo(this);

        }

    }
}
