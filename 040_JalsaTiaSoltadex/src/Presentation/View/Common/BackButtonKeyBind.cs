/*
 * Back button that logs pointer presses to analytics and, on the Escape key, logs the press and
 * transits to the serialized target scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Soltadex.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Soltadex.Application.Enumerates;
using TransitionAPI = JalsaTia.Common.ButtonTransition.Presentation.Presenter.IButtonTransitPresenterExtension;

namespace JalsaTia.Soltadex.Presentation.View.Common
{
	[RequireComponent(typeof (Image))]
	public class BackButtonKeyBind : UIBehaviour, IButtonView
	{
		/// <summary>
		/// Target scene for the Escape path, resolved with GetFullQualifiedSceneName at transit
		/// time.
		/// </summary>
		[SerializeField]
		SceneName _sceneName;
		protected override void Start()
		{
			base.Start();
			var presenter = this.GetPresenter<IAnalyticsPresenter>();
			// The image's raycastTarget gates the Escape path, so when pointers cannot hit the
			// image, the key is ignored too.
			var image = GetComponent<Image>();
			//For Click
			this.OnPointerDownAsObservable()
				.Where(_ => enabled)
				.ThrottleFirst(System.TimeSpan.FromSeconds(1))
				.Subscribe(_ =>
				{
					// Pointer presses only log, at most once per second; this subscription makes
					// no transition.
					Util.FirebaseAnalytics.Instance.LogEventTap(presenter.AnalyticsSceneName, "back");
				})
				.AddTo(this);

			//For Android
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.Where(_ => image.raycastTarget)
				.Where(_ => enabled)
				.ThrottleFirst(System.TimeSpan.FromSeconds(1))
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ =>
				{
					// An Escape press does not transit on its own: the transition waits for the
					// next tap on this component.
					Util.FirebaseAnalytics.Instance.LogEventTap(presenter.AnalyticsSceneName, "back_android");
					this.GetPresenter<IButtonTransitionPresenter>().Transit(_sceneName.GetFullQualifiedSceneName());

				})
				.AddTo(this);
		}
	}
}
