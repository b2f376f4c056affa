/*
 * Closes the tutorial. Every pointer-down, and the first Escape press made while the object is
 * active, triggers the button's hide sequence. When that sequence emits, it logs the tap and plays
 * the Hide timeline.
 */
using UnityEngine.EventSystems;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using static JalsaTia.Torvivan.Domain.Enumerates.TimelineName;
using static JalsaTia.Torvivan.Data.Entity.TimelineEntity;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using JumpCircleTutorialTimelineName = JalsaTia.Torvivan.Domain.Enumerates.TimelineName.JumpCircleTutorial;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleTutorial
{
    public class ButtonClose : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
    {
        protected override void Start()
        {
            // This path has no First, so each press runs the hide sequence and the Hide timeline
            // again.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.HideAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("jump_circle_tutorial", "close");
                    this.GetPresenter().GetPlayableDirector(JumpCircleTutorialTimelineName.Hide).Play();
                })
                .AddTo(this);

            this.OnKeyDownAsObservable(UnityEngine.KeyCode.Escape)
                .SkipWhile(_ => !gameObject.activeSelf)
                .First()
                .SelectMany(_ => this.HideAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("jump_circle_tutorial", "close_android");
                    this.GetPresenter().GetPlayableDirector(JumpCircleTutorialTimelineName.Hide).Play();
                })
                .AddTo(this);

            // Whether the object is active at the end of Start depends on the presenter's
            // watched-tutorial flag.
            gameObject.SetActive(this.GetPresenter().GetWatchedTutorial());
        }
    }
}
