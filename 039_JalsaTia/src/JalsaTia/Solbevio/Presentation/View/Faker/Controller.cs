/*
 * Drives the free Faker scene. Start logs a show event, deactivates input events, plays the game
 * music, loads and starts the presenter, and closes this scene one second after the item-get
 * timeline stops. Once the lazy hook starts, it plays the show timeline. When that timeline stops,
 * the presenter is told the view is shown, and input is re-activated only for human players.
 * ViewExtention lets views in this namespace reach the presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.FakerFree;
using JalsaTia.Solbevio.Presentation.View;
using JalsaTia.Solbevio.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.Faker
{
	public class Controller : Controller<
		Controller,
		FakerFreePresenter,
		FakerFreePresenter.Factory
	>
	{
		protected override void Start()
		{
			base.Start();

			FirebaseAnalytics.Instance.LogEventShow("faker_free");
			Singleton<EventActivator>.Instance.Deactivate();

			this.GetPresenter().PlayMusic<MusicName>(MusicName.Game);

			this.GetPresenter<ILazyEventHookPresenter>()
				.StartedAsObservable
				.Subscribe(_ =>
				{
					OnStarted();
				})
				.AddTo(this);

			// Load is called before Start, and the disposable returned by Start is bound to this
			// object's lifetime.
			this.GetPresenter<FakerFreePresenter>().Load();
			this.GetPresenter<FakerFreePresenter>().Start()
				.AddTo(this);

			//Closeを呼ぶ
			this.GetPresenter<ICommonPlayableDirectorPresenter>().GetItemGetPlayableDirector()
				.OnBehaviourStopAsObservable()
				.Delay(TimeSpan.FromSeconds(1))
				.Subscribe(_ =>
				{
					this.GetPresenter<IClosePresenter>().Close(this.gameObject.scene);
				})
				.AddTo(this);
		}

		private void OnStarted()
		{
			var playableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.Faker.Show);

			playableDirector.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					OnShown();
				});

			playableDirector.Play();
		}

		private void OnShown()
		{
			this.GetPresenter().OnShown();

			var isCPU = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsCPU;
			if (!isCPU)
			{
				Singleton<EventActivator>.Instance.Activate();
			}
		}
	}

	public static class ViewExtention
	{
		/// <summary>
		/// Ignores the view and returns the presenter of the controller's static instance, so a
		/// Controller must already exist when a view calls it.
		/// </summary>
		public static FakerFreePresenter GetPresenter(this IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
