/*
 * Starts the result screen. It logs a show event and an evaluation carrying the point value of the
 * presenter's star type. It then plays the timeline for that star type and tells the presenter
 * when that timeline's behaviour stops. The stop subscription is set up before Play is called.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilkResult
{
	public class Controller : Controller<Controller, PourMilkResultPresenter, PourMilkResultPresenter.Factory>
	{
		#region Constant field

		/// <summary>
		/// A star type absent from this map makes the dictionary indexer throw KeyNotFoundException
		/// in OnStart.
		/// </summary>
		static readonly Dictionary<StarType, TimelineName.PourMilkResult> TIMELINE_NAME_MAP = new Dictionary<StarType, TimelineName.PourMilkResult>
		{
			{ StarType.Star1, TimelineName.PourMilkResult.ResultStar1 },
			{ StarType.Star2, TimelineName.PourMilkResult.ResultStar2 },
			{ StarType.Star3, TimelineName.PourMilkResult.ResultStar3 },
		};

		#endregion

		#region MonoBehaviour lifecycle

		protected override void OnStart()
		{
			base.OnStart();

			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("pour_milk_result");
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventEvaluation("pour_milk_result", (long)this.GetPresenter().GetStarType().GetPoint());

			this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP[this.GetPresenter().GetStarType()])
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => this.GetPresenter().OnFinishStarAnimation());

			this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP[this.GetPresenter().GetStarType()])
				.Play();
		}
	}

	#endregion
}
