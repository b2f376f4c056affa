/*
 * Opens the result screen. It disables input through EventActivator, logs the screen view and the
 * score, then updates the best score. Next it binds the star timeline's object into the result
 * timeline and plays it. Input is re-enabled only when the result timeline stops.
 */
using UnityEngine;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torvivan.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using static JalsaTia.Torvivan.Domain.Enumerates.TimelineName;
using static JalsaTia.Torvivan.Data.Entity.TimelineEntity;
using UnityModule.Playables;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleResult
{
    public class Controller :
        CAFU.Core.Presentation.View.Controller<Controller, JumpCircleResultPresenter, JumpCircleResultPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Singleton<EventActivator>.Instance.Deactivate();
            FirebaseAnalytics.Instance.LogEventShow("jump_circle_result");
            // is_first is read before UpdateBestScore runs below. Once the update has happened the
            // best score may no longer be empty, so the flag would be wrong if the order were
            // swapped.
            FirebaseAnalytics.Instance.LogEventScore(
                "jump_circle_result",
                this.GetPresenter().GetScore(),
                new FirebaseAnalytics.Parameter("is_first", this.GetPresenter().IsEmptyBestScore() ? 1 : 0));

            this.GetPresenter().UpdateBestScore();
            
            var playableDirector = this.GetPresenter().GetPlayableDirector(this.GetPresenter().GetStarTimelineName());
            // The binding must be set before Play, so the result timeline drives the star
            // timeline's object from its first frame.
            this.GetPresenter().GetPlayableDirector(this.GetPresenter().GetResultTimelineName()).SetGenericBindingByPlayableAssetName<GameObject>("ActiveStarTimeline", playableDirector.gameObject);
            this.GetPresenter().GetPlayableDirector(this.GetPresenter().GetResultTimelineName()).Play();

            // Until this stop event fires, buttons that depend on the event activator stay
            // inactive.
            this.GetPresenter().GetPlayableDirector(this.GetPresenter().GetResultTimelineName()).OnBehaviourStopAsObservable()
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
                .AddTo(this);
        }
    }
}
