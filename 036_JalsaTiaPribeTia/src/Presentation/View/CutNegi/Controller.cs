/*
 * Starts the CutNegi scene by enabling multi-touch and opening the tutorial. On the first tutorial
 * unload, it deactivates the EventActivator, logs a show event and starts the Negi music.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Presentation.Presenter;
using UniRx;
using UnityModule;
using JalsaTia.PribeTia.Utilty;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
	public class Controller : Controller<Controller, CutNegiPresenter, CutNegiPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();
			UnityEngine.Input.multiTouchEnabled = true;
			this.GetPresenter().Tutorial();

			// AddTo ties the subscription to this controller, so it is disposed if the controller
			// is destroyed before the tutorial unloads.
			this.GetPresenter().OnUnloadTutorialAsObservable()
				.Take(1)
				.Subscribe(_ =>
				{
					UnityEngine.Input.multiTouchEnabled = true;
					Singleton<EventActivator>.Instance.Deactivate();
					FirebaseAnalytics<PribeTia.Utilty.FirebaseAnalytics>.Instance
						.LogEventShow(this.GetPresenter().AnalyticsSceneName);
					this.GetPresenter().MusicUseCase.Play(MusicName.Negi, true, true);
				})
				.AddTo(this);
		}
	}
}
