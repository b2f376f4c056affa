/*
 * Runs the intestine prototype on a stopwatch instead of a timer, with transitions and points
 * saved under "IntestinePoint". Start, Pause and Resume only forward to the stopwatch, and
 * IsPlaying mirrors the stopwatch state. Unlike the blood vessel presenter, it leaves
 * Time.timeScale untouched.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Stopwatch.Domain.UseCase;
using CAFU.Stopwatch.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.ResumePause.Presentation.Presenter;
using JalsaTia.Soltadex.Data.Store;
using CAFU.Core.Utility;

namespace JalsaTia.Soltadex.Presentation.Prototype.Presenter
{
	/// <summary>
	/// プロトタイプ腸プレゼンター
	/// </summary>
	public class PrototypeIntestinePresenter : IButtonTransitionPresenter, IStopwatchPresenter, IResumePausePresenter, IPointPresenter
	{
		/// <summary>
		/// トランジションユースケース
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }

		/// <summary>
		/// ストップウォッチユースケース
		/// </summary>
		public IStopwatchUseCase StopwatchUseCase { get; private set; }

		/// <summary>
		/// ポイントユースケース
		/// </summary>
		public IPointUseCase PointUseCase { get; private set; }

		/// <summary>
		/// Both playing properties delegate to the stopwatch use case, so they reflect only its
		/// state.
		/// </summary>
		public bool IsPlaying { get { return this.StopwatchUseCase.IsPlaying; } }
		public IObservable<bool> IsPlayingAsObservable { get { return this.StopwatchUseCase.IsPlayingAsObservable; } }

		public void Start()
		{
			this.StartStopwatch();
		}

		public void Resume()
		{
			this.ResumeStopwatch();
		}

		public void Pause()
		{
			this.PauseStopwatch();
		}

		public class Factory : DefaultPresenterFactory<PrototypeIntestinePresenter>
		{
			protected override void Initialize(PrototypeIntestinePresenter instance)
			{
				base.Initialize(instance);

				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.StopwatchUseCase = new StopwatchUseCase.Factory().Create();
				// The "IntestinePoint" key keeps this score apart from the blood vessel
				// prototype's score, though both use the same save path.
				instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "IntestinePoint");
			}
		}
	}
}
