/*
 * Shows an advertise banner icon on the title screen once the title Show timeline has ended, and
 * opens the title advertise scene when it is pressed. The banner model and its icon texture are
 * loaded in sequence before the icon becomes visible and tappable.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Application;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;

namespace JalsaTia.Obdara.Presentation.View.Title
{
	[RequireComponent(typeof(RawImage), typeof(Animator))]
	public class AdvertiseIcon : UIBehaviour, IView
	{
		#region 定数

		private const string TRIGGER_NAME_SHOW = "Show";

		#endregion

		protected override void Start()
		{
			base.Start();

			// The icon ignores pointer events until its texture arrives, so a press before then
			// can't open the advertise scene.
			GetComponent<RawImage>().raycastTarget = false;

			// When Show stops, the chain gets the banner model, loads its icon, then assigns the
			// texture, turns raycasts on and fires the Show animation trigger.
			this.GetPresenter().GetPlayableDirector(TimelineName.Title.Show)
				.OnBehaviourStopAsObservable()
				.SelectMany(_ => this.GetPresenter().GetBannerModelAsObservable())
				.SelectMany(bannerModel => bannerModel.LoadIconAsObservable())
				.Subscribe(texture =>
				{
					GetComponent<RawImage>().texture = texture;
					GetComponent<RawImage>().raycastTarget = true;
					GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
				});

			// ThrottleFirst drops extra presses within DURATION_SECONDS_ACTIVATE_BUTTON of the
			// first one, so a burst of presses loads the scene once.
			this.OnPointerDownAsObservable()
				.ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
				.Subscribe(_ =>
				{
					this.GetPresenter().LoadTitleAdvertiseScene();
				});
		}
	}
}
