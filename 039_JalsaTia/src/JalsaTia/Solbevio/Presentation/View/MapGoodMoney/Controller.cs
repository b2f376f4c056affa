/*
 * Runs the map money-reward screen. On start it logs a show event and loads and starts the
 * presenter. It then plays the good-money timeline and closes this screen's scene once that
 * timeline stops.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Solbevio.Application.Enumerates;
using static JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.MapGoodMoney;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule.Playables;
using JalsaTia.Solbevio;
using JalsaTia.Solbevio.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;


namespace JalsaTia.Solbevio.Presentation.View.MapGoodMoney
{
	/// <summary>
	/// マップお金獲得画面コントローラ
	/// </summary>
	public class Controller : CAFU.Core.Presentation.View.Controller<Controller, MapGoodMoneyPresenter, MapGoodMoneyPresenter.Factory>
	{
		/// <summary>
		/// 開始.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();

			FirebaseAnalytics.Instance.LogEventShow("map_good_money");
						// ゲームの初期化
			Presenter.Load();

			// The subscription returned by Start is tied to this controller's lifetime through
			// AddTo.
			Presenter.Start().AddTo(this);

			//Playable の再生
			PlayableDirector playableDirector = this.GetPresenter()
				.GetPlayableDirector(TimelineName.MapGoodMoney.GoodMoney);
			// The stop subscription is made before Play so the end of this run is seen, and First
			// keeps a single stop event, so Close runs only once.
			playableDirector.OnBehaviourStopAsObservable().First().Subscribe(_ => 
			{
				GetPresenter<IClosePresenter>().Close(gameObject.scene);
			}).AddTo(this);
			playableDirector.Play();
		}
	}
}
