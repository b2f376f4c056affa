/*
 * Close button of the map tutorial. A tap, or Escape on Android, logs an analytics event, stops
 * further hits and plays the Hide timeline. On presenter start, if the tutorial has not been
 * watched, the button stays hidden until the Show timeline stops, then returns with its Show
 * animation. Otherwise it is simply made active.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.Model;
using JalsaTia.Common.Button.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Presentation.View;
using JalsaTia.Solbevio.Application.Enumerates;
using static JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using JalsaTia.Solbevio.Presentation.Presenter.MapTutorial;
using TMPro;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Timeline.Presentation.Presenter;
using UnityModule.Playables;
using JalsaTia.Solbevio.Presentation.Presenter;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using JalsaTia.Solbevio.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Solbevio.Presentation.View.MapTutorial
{
	[RequireComponent(typeof(Animator))]
	[RequireComponent(typeof(Image))]
	public class CloseButton : UIBehaviour, IButtonView
	{
		private Animator Animator { get; set; }
		private Image Image { get; set; }

		protected new void Start()
		{
			base.Start();

			Animator = GetComponent<Animator>();
			Image = GetComponent<Image>();

			this.GetPresenter()
				.StartedAsObservable
				.Subscribe(_ => OnStarted())
				.AddTo(this);


			// タッチイベント(Android を除く)
			this.OnPointerDownAsObservable()
				.ThrottleFirst(System.TimeSpan.FromSeconds(1)) // 急速タップ防止
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ =>
				{
					// Reached once per accepted press: ThrottleFirst ignores pointer-downs within
					// one second of the last accepted one, and each accepted press then waits for
					// a single tap.
					FirebaseAnalytics.Instance.LogEventTap("map_tutorial", "close");
					// Turning off raycastTarget blocks further pointer hits and, through the Where
					// filter below, further Escape presses after the first close.
					Image.raycastTarget = false;
					this.GetPresenter()
						.GetPlayableDirector(TimelineName.MapTutorial.Hide)
						.Play();
				})
				.AddTo(this);
			// タッチイベント(Android)
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.Where(_ =>Image.raycastTarget)
				.ThrottleFirst(System.TimeSpan.FromSeconds(1)) // 急速タップ防止
				.SelectMany(_ => this.TapAsObservable().First())
				.Subscribe(_ =>
				{
					FirebaseAnalytics.Instance.LogEventTap("map_tutorial", "close_android");
					Image.raycastTarget = false;
					this.GetPresenter()
						.GetPlayableDirector(TimelineName.MapTutorial.Hide)
						.Play();
				})
				.AddTo(this);
		}

		/// <summary>
		/// Presenter の開始後に呼ばれます.
		/// </summary>
		private void OnStarted()
		{
			// Not yet watched: the button starts inactive and unclickable until the Show timeline
			// stops; already watched: it is only activated.
			if (!this.GetPresenter().HasWatchedTutorial())
			{
				gameObject.SetActive(false);
				Image.raycastTarget = false;

				//Playable 再生終了
				this.GetPresenter()
					.GetPlayableDirector(TimelineName.MapTutorial.Show)
					.OnBehaviourStopAsObservable()
					.Subscribe(_ =>
					{
						// No First is applied here, so every stop of the Show timeline
						// re-activates the button, restores hits and fires the Show animator
						// trigger.
						gameObject.SetActive(true);
						Image.raycastTarget = true;
						Animator.SetTrigger("Show");
					})
					.AddTo(this);
			}
			else
			{
				gameObject.SetActive(true);
			}
		}
	}
}
