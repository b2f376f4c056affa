/*
 * Reveals ranking medals one at a time as the rank timeline runs. Begin subscribes to three
 * players' total ranks and plays the timeline. Each behaviour play adds one to a reveal count,
 * which PlayRankMedal turns into the player holding that rank. After the third stop it waits one
 * second and signals the end.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UniRx.Triggers;
using System.Collections.Generic;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Presentation.View;
using JalsaTia.Solbevio.Presentation.View.Grading;
using JalsaTia.Solbevio.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Utility.Playables.Extension;
using CAFU.Core.Presentation.View;

namespace Presentation.Solbevio.Presentation.View.Grading
{
	public class RankBoard : JalsaTia.Solbevio.Presentation.View.Grading.GradingBoard
	{

		[SerializeField]
		Animator[] medalAnimators;

		Dictionary<int, int> orderRankMap = new Dictionary<int, int>();

		Animator[] MedalAnimators {
			get { return medalAnimators; }
		}

		Dictionary<int, int> OrderRankMap {
			get { return orderRankMap; }
		}

		void Start()
		{
			this.GetPresenter ()
				.GetPlayableDirector (TimelineName.Grading.ShowRank)
				.OnBehaviourStopAsObservable ()
				.Buffer (3)
				.SelectMany (_ => Observable.Timer (TimeSpan.FromSeconds (1)))
				.Subscribe (_ => {
					OnEndSubject.OnNext (Unit.Default);
				})
				.AddTo (this);

			this.GetPresenter ()
				.GetPlayableDirector (TimelineName.Grading.ShowRank)
				.OnBehaviourPlayAsObservable ()
				.Select (_ => 1)
				.Scan ((total, num) => total + num)
				.Subscribe (rankOrder => {
					PlayRankMedal (rankOrder);
				})
				.AddTo (this);
		}

		public override void Begin ()
		{
			for (int i = 0; i < 3; i++) {
				this.GetPresenter<IPlayerItemPresenter>()
					.GetTotalRankAsObservable(i)
					.Subscribe(rank =>
						{
							OrderRankMap[i] = rank;
						})
					.AddTo(this);
			}
			this.GetPresenter ()
				.GetPlayableDirector (TimelineName.Grading.ShowRank)
				.Play ();
		}

		void PlayRankMedal(int rankOrder)
		{
			// Sorts entries by rank and takes the rankOrder-th one. With {0:2, 1:1, 2:3} and
			// rankOrder 1, this gives key 1, so MedalAnimators[1] shows. A rankOrder above the
			// entry count makes First throw.
			int order = OrderRankMap
				.OrderBy(map => map.Value)
				.Skip(rankOrder - 1)
				.First().Key;
			MedalAnimators [order].SetTrigger ("Show");
		}
	}
}
