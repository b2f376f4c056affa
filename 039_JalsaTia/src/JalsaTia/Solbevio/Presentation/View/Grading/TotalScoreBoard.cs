/*
 * Plays the total-score timeline when Begin is called. Two seconds after that timeline's behaviour
 * stops, it signals the end through the inherited OnEndSubject.
 */
using System;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using CAFU.Timeline.Utility.Playables.Extension;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
	public class TotalScoreBoard : GradingBoard
	{

		void Start()
		{
			this.GetPresenter ()
				.GetPlayableDirector (TimelineName.Grading.ShowScore)
				.OnBehaviourStopAsObservable ()
				.SelectMany (_ => Observable.Timer (TimeSpan.FromSeconds (2)))
				.Subscribe (_ => {
					OnEndSubject.OnNext (Unit.Default);
				})
				.AddTo (this);
		}

		public override void Begin() {
			this.GetPresenter ()
				.GetPlayableDirector (TimelineName.Grading.ShowScore)
				.Play ();
		}
	}
}
