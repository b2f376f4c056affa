/*
 * Title-screen back control that calls the presenter's pavilion handler, either by tapping the
 * button or by pressing Escape. Both paths open only after the title Show timeline has ended and
 * while neither the advertise nor the parent scene is loaded. Each path logs its own analytics
 * label.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Utility;
using JalsaTia.Common.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.Title
{
	public class ButtonPavilion : UIBehaviour, IButtonView
	{
		/// <summary>
		/// Stays false until the Show timeline stops, which blocks both paths during the intro.
		/// </summary>
		private bool OpenableDialog { get; set; }

		protected override void Start()
		{
			base.Start();

			this.GetPresenter()
				.GetPlayableDirector(TimelineName.Title.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => OpenableDialog = true)
				.AddTo(this);

			// 広告パビリオン離脱
			this.OnPointerDownAsObservable()
				.ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
				.Where(_ => OpenableDialog)
				.Where(_ => !this.GetPresenter().LoadedTitleAdvertiseScene() && !this.GetPresenter().LoadedTitleParentScene())
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("title", "back");
					this.GetPresenter().OnClickButtonPavilion();
				})
				.AddTo(this);

			// 広告パビリオン離脱（android戻るボタン対応）
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
				.Where(_ => OpenableDialog)
				.Where(_ => !this.GetPresenter().LoadedTitleAdvertiseScene() && !this.GetPresenter().LoadedTitleParentScene())
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("title", "back_android");
					this.GetPresenter().OnClickButtonPavilion();
				})
				.AddTo(this);
		}
	}
}
