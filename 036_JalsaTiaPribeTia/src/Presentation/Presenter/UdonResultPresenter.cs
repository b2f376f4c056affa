/*
 * Drives the udon result screen. ResultStart loads the saved best score, reads the score stored by
 * the game scene, and pushes an evaluation and a high-score flag into two reactive properties. It
 * saves the score as the new best only when the score is strictly higher. Views subscribe to
 * filtered streams of those properties, and the replay and finish buttons transition to the menu
 * or title scene.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using UniRx;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.Model;
using JalsaTia.PribeTia.Domain.UseCase;
using JalsaTia.PribeTia.Utilty;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.Presenter
{
	public class UdonResultPresenter : IMusicPresenter<MusicName>, IFinishAdvertiseLoadablePresenter, IParentalGateControllablePresenter
	{
		public class Factory : DefaultPresenterFactory<UdonResultPresenter>
		{
			protected override void Initialize(UdonResultPresenter instance)
			{
				base.Initialize(instance);
				instance.ScoreUserCase = new ScoreUserCase.Factory().Create();
				instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
				instance.OnEvaluation = new ReactiveProperty<int>(0);
				instance.OnIsHighScore = new ReactiveProperty<bool>(false);
				instance.OnFinishResult = new Subject<Unit>();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
				// The point store is opened on the save path under the udon high-score key, so
				// Point here holds the stored udon best score.
				instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KEY_VALUE_SAVE_PATH, Constants.KEY_VALUE_UDON_HIGH_SCORE);
				instance.Initialize();
			}
		}
		public ScoreUserCase ScoreUserCase { get; private set; }
		private EvaluationUseCase EvaluationUseCase { get; set; }
		private Subject<Unit> OnFinishResult { get; set; }
		private TransitionUseCase TransitionUseCase { get; set; }

		public IMusicUseCase<MusicName> MusicUseCase { get; set; }

		private ReactiveProperty<int> OnEvaluation;
		private ReactiveProperty<bool> OnIsHighScore;
		public IRoutingUseCase RoutingUseCase { get; private set; }
		public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
		public PointUseCase PointUseCase { get; private set; }
		public float StarAppearTime { get; private set; } = 0.5f;
		public string AnalyticsSceneName => "udon_result";
		public string AnalyticsFinishSceneName => "finish";

		private void Initialize()
		{
		}

		public void ResultStart()
		{
			PointUseCase.Load();
			var highScore = PointUseCase.Point;

			var currentScore = ScoreUserCase.GetUdonScore();

			// SetValueAndForceNotify emits even when the value equals the previous one, so calling
			// ResultStart again still notifies subscribers.
			OnEvaluation.SetValueAndForceNotify(EvaluationUseCase.GetEvaluation(currentScore));
			// The comparison is strictly greater. With a best of 120, a score of 150 sets the flag
			// and saves 150, while a score of 120 leaves the flag false and saves nothing.
			OnIsHighScore.SetValueAndForceNotify(currentScore > highScore);

			if (OnIsHighScore.Value)
			{
				PointUseCase.Point = ScoreUserCase.GetUdonScore();
				// Save writes the new best so the next ResultStart's Load returns it as the value
				// to beat.
				PointUseCase.Save();
			}
		}

		public void OnButtonReplayClick()
		{
			TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		public void OnButtonFinishClick()
		{
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		public IObservable<int> OnEvaluationAsObservable()
		{
			// The initial 0 is filtered out, so subscribers see only an evaluation that has been
			// set. Because ReactiveProperty replays its current value, a subscriber added after
			// ResultStart still receives it, unless the evaluation is 0.
			return OnEvaluation.Where(x => x != 0).AsObservable();
		}

		public IObservable<bool> OnIsHighScoreAsObservable()
		{
			// Emits only true, so a score that is not a new best produces no notification at all.
			return OnIsHighScore.Where(x => x).AsObservable();
		}

		public void PushOnFinishResult()
		{
			// This is a plain Subject, so only current subscribers see the finish signal; nothing
			// is replayed to later ones.
			OnFinishResult.OnNext(Unit.Default);
		}

		public IObservable<Unit> OnFinishResultAsObservable()
		{
			return OnFinishResult.AsObservable();
		}

		#region 評価音
		public EvaluationUseCase.SoundData GetSoundData(int evaluation)
		{
			return EvaluationUseCase.GetSoundData(evaluation);
		}
		#endregion
	}
}
