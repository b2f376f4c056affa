/*
 * Scene controller for the faker pay screen. On Start it logs the screen show, deactivates the
 * event activator, and queues looping game music. It also loads and starts the FakerPay presenter
 * and arranges to close the scene one second after the item-get timeline stops. Once the lazy
 * start hook fires, it plays one of two show timelines. When that timeline stops, it tells the
 * presenter the screen is shown and re-activates events for human players.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.FakerFree;
using TimelineName = JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using SolbevioFirebaseAnalytics = JalsaTia.Solbevio.Utility.FirebaseAnalytics;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Solbevio.Presentation.View.FakerPay
{
	public class Controller : Controller<Controller, FakerPayPresenter, FakerPayPresenter.Factory>
	{
		protected override void Start()
		{
			base.Start();
			SolbevioFirebaseAnalytics.Instance.LogEventShow("faker_pay");
			// Activation is switched back on only in OnShown, and only for non-CPU players.
			EventActivator.Instance.Deactivate();
			this.GetPresenter().PlayMusic(MusicName.Game, isLoop: true, queue: true);

			this.GetPresenter<ILazyEventHookPresenter>()
				.StartedAsObservable
				.Subscribe(_ => OnStarted())
				.AddTo(this);

			FakerPayPresenter presenter = this.GetPresenter<FakerPayPresenter>();
			presenter.Load();
			// The disposable returned by presenter.Start is tied to this component's lifetime.
			presenter.Start().AddTo(this);

			// Close receives this GameObject's own scene after the one-second delay.
			this.GetPresenter<global::Presentation.Presenter.ICommonPlayableDirectorPresenter>()
				.GetItemGetPlayableDirector()
				.OnBehaviourStopAsObservable()
				.Delay(TimeSpan.FromSeconds(1.0f))
				.Subscribe(_ => this.GetPresenter<IClosePresenter>().Close(gameObject.scene))
				.AddTo(this);
        }

        private void OnStarted()
        {
            // Money exactly equal to the price selects the no-saving show director, and any other
            // amount selects the normal show director; for example, money 100 and price 100 select
            // no-saving.
            var playableDirector = (this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money !=
                                    this.GetPresenter<IPlayerFakerShopPresenter>().GetFakerPrice()) ?
                this.GetPresenter<global::Presentation.Presenter.ICommonPlayableDirectorPresenter>().GetShowPlayableDirector() :
                this.GetPresenter<global::Presentation.Presenter.ICommonPlayableDirectorPresenter>().GetShowNoSavingPlayableDirector();

            // The stop subscription is set up before Play, so OnShown runs when the chosen
            // timeline finishes.
            playableDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ => OnShown())
                .AddTo(this);

            playableDirector.Play();
        }

        private void OnShown()
        {
            this.GetPresenter().OnShown();

            if (!this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsCPU)
            {
                EventActivator.Instance.Activate();
            }
        }
    }
}
