/*
 * Plays the HideStar2 timeline when the presenter's star changes to Star2, and HideStar1 when it
 * changes to Star1; any other value is filtered out. Both subscriptions are disposed with this
 * component through AddTo.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
	public class Stars : MonoBehaviour, IView
	{
		#region Monobehaviour lifecycle

		void Start()
		{
			this.GetPresenter().OnChangeStarAsObservable()
				.Where(x => x == StarType.Star2)
				.Subscribe(_ => this.GetPresenter().GetPlayableDirector(TimelineName.PourMilk.HideStar2).Play())
				.AddTo(this);

			this.GetPresenter().OnChangeStarAsObservable()
				.Where(x => x == StarType.Star1)
				.Subscribe(_ => this.GetPresenter().GetPlayableDirector(TimelineName.PourMilk.HideStar1).Play())
				.AddTo(this);
		}

		#endregion
	}
}
