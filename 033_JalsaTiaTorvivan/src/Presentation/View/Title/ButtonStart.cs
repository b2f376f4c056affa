/*
 * Title-screen start button that logs a tap and calls the presenter's TransitionToMenu when a
 * pointer-down is followed by a tap. It also calls Wait on itself once the ShowTitleLogo timeline
 * stops.
 */
using CAFU.Timeline.Presentation.Presenter;
using Extensions;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using ViewExtension = JalsaTia.Torvivan.Presentation.View.Title.ViewExtension;

namespace JalsaTia.Torvivan.Presentation.View.Title
{
    [RequireComponent(typeof(Image))]
    public class ButtonStart : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        //----------------------------
        // MonoBehaviour methods
        //----------------------------
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Subscribing at Start lets the button react to the logo timeline's stop, whenever
            // that comes.
            this.GetPresenter().GetPlayableDirector(Domain.Enumerates.TimelineName.Title.ShowTitleLogo).OnBehaviourStopAsObservable().Subscribe(_ => this.Wait()).AddTo(this);

            this.OnPointerDownAsObservable().SelectMany(_ => this.TapAsObservable().Take(1)).Subscribe(_ =>
            {
                // Take(1) means each pointer-down can trigger the menu transition at most once.
                FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("title", "start");
                this.GetPresenter().TransitionToMenu();
            }).AddTo(this);
        }
    }
}
