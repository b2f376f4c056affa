/*
 * Wires the tutorial's close button: a tap, or Escape while the button is raycast-enabled and
 * active, logs a tap event and asks the presenter to close. The button's visibility follows the
 * presenter's tutorial stream, and the end of the Show timeline marks the tutorial as watched.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Utility;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.CleaningTutorial {
	public class ButtonClose : UIBehaviour, IButtonView {
		protected override void Start() {
			this.RegisterEventActivationHandler(true);
			this.GetComponent<Image>().raycastTarget = true;

			// Tap
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable(true).Take(1))
				.Subscribe(_ => {
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close");
					this.GetPresenter().OnClickButtonClose();
				}).AddTo(this);
			// Hardware Back Button
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.Where(_ => this.GetComponent<Image>().raycastTarget && this.gameObject.activeSelf)
				.First()
				.SelectMany(_ => this.TapAsObservable(true).Take(1))
				.Subscribe(_ => {
					// Escape is taken at most once because First ends that stream; it is logged as
					// close_android to tell it apart from a tap.
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close_android");
					this.GetPresenter().OnClickButtonClose();
				})
				.AddTo(this);

			// Watched
			this.GetPresenter().OnChangeTutorialAsObservable()
				.Subscribe(watched => {
					this.gameObject.SetActive(watched);
				});

			// Show 演出終了
			this.GetPresenter().GetPlayableDirector<TimelineName.Cleaning_Tutorial, TimelineEntity.Cleaning_Tutorial>(TimelineName.Cleaning_Tutorial.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => {
					this.GetPresenter().Watched();
				});
		}
	}
}
