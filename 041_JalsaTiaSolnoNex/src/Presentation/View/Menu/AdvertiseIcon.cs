/*
 * Shows a menu advertisement icon. It takes a banner model from the presenter and loads it once.
 * It then enables input, shows the icon texture and fires the Show animation. Taps play a sound
 * and ask the presenter to load the advertise scene. A load error destroys the whole game object.
 */
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx.Triggers;
using UnityModule;
using System;
using UnityEngine;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Utility;

namespace JalsaTia.SolnoNex.Presentation.View.Menu {

	public class AdvertiseIcon : UIBehaviour, CAFU.Core.Presentation.View.IView {

		private const string TRIGGER_NAME_SHOW = "Show";
		private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1;

		protected override void Start() {
			base.Start();
			this.GetPresenter().GetBannerModelAsObservable()
				.Do(bannerModel => {
					// Registered before loading starts, so the banner is unloaded on destroy even
					// if loading never completes.
					this.OnDestroyAsObservable()
						.Subscribe(_ => bannerModel.Unload());
				})
				.SelectMany(bannerModel => bannerModel.LoadAsObservable().Take(1))
				.Subscribe(
					bannerModel => {
						this.RegisterEventActivationHandler();
						RegisterOnPointerDown();
						GetComponent<RawImage>().texture = bannerModel.Icon.Value;
						GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
						// Destroys the loaded icon texture together with this object.
						this.OnDestroyAsObservable()
							.Subscribe(_ => Destroy(bannerModel.Icon.Value));
					},
					exception => Destroy(gameObject)
				)
				.AddTo(this);
		}

		private void RegisterOnPointerDown() {
			this
				.OnPointerDownAsObservable()
				.ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
				.Subscribe(_ => {
					GetComponent<AudioSource>().Play();
					this.GetPresenter().LoadTitleAdvertiseScene();
				})
				.AddTo(this);
		}

	}

}
