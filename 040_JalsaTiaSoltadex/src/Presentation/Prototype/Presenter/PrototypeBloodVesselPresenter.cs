/*
 * Runs the blood vessel prototype with a timer, one model flow per bacteria type, and points saved
 * under "BloodVesselPoint". Load prepares the multiple-flow handling and gives it the bacteria
 * model map. Start begins a 60-second timer and one flow for each of Fine, Thorn and Wart. Pause
 * and Resume freeze and restore both Unity time and each flow. Flows are addressed by the
 * BacteriaType name strings, which match the FlowKey of BacteriaSpawner and the ObjectPoolKey of
 * BacteriaObjectPoolContainer.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using CAFU.Flow.Presentation.Presenter;
using CAFU.Flow.Domain.UseCase;
using CAFU.Spawner.Presentation.Presenter;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Domain.Translator;
using JalsaTia.Soltadex.Domain.Model;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Spawner.Domain.UseCase;

namespace JalsaTia.Soltadex.Presentation.Prototype.Presenter
{
	/// <summary>
	/// プロトタイプ血管プレゼンター
	/// </summary>
	public class PrototypeBloodVesselPresenter : IButtonTransitionPresenter, ITimerPresenter, IMultipleModelFlowPresenter, IMultipleSpawnerPresenter, IPointPresenter, IResumePausePresenter
	{
		/// <summary>
		/// トランジションユースケース
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }

		/// <summary>
		/// タイマーユースケース
		/// </summary>
		public ITimerUseCase TimerUseCase { get; private set; }

		/// <summary>
		/// モデルフローユースケース
		/// </summary>
		public IModelFlowUseCase<BacteriaModel> ModelFlowUseCase { get; private set; }

		/// <summary>
		/// ポイントユースケース
		/// </summary>
		public IPointUseCase PointUseCase { get; private set; }

		/// <summary>
		/// マルチプルモデルフローユースケース
		/// </summary>
		public IMultipleModelFlowUseCase MultipleModelFlowUseCase { get; private set; }

		/// <summary>
		/// バクテリアモデルマップユースケース
		/// </summary>
		public IModelMapUseCase<BacteriaModel> BacteriaModelMapUseCase { get; private set; }

		/// <summary>
		/// スポーンオブジェクトプールユースケース
		/// </summary>
		public ISpawnObjectPoolUseCase SpawnObjectPoolUseCase { get; private set; }

		/// <summary>
		/// Playing state is taken from the timer alone, not from the flows.
		/// </summary>
		public bool IsPlaying { get { return this.TimerUseCase.IsPlaying; } }
		public IObservable<bool> IsPlayingAsObservable { get { return this.TimerUseCase.IsPlayingAsObservable; } }

		public void Load()
		{
			// The map is loaded before its Id2ModelMap is passed on, so the flows receive the
			// models from that load.
			this.LoadMultipleFlow();
			this.BacteriaModelMapUseCase.Load();
			this.MultipleModelFlowUseCase.LoadModel(this.BacteriaModelMapUseCase.Id2ModelMap);
		}

		public void Start()
		{
			// Each flow is started by its BacteriaType name, for example "Fine", which is the
			// FlowKey that a BacteriaSpawner set to that type reports.
			this.StartTimer(60f);
			this.StartMultipleFlow(BacteriaType.Fine.ToString());
			this.StartMultipleFlow(BacteriaType.Thorn.ToString());
			this.StartMultipleFlow(BacteriaType.Wart.ToString());
		}

		public void Resume()
		{
			// A timeScale of 1 restores normal scaled time before the timer and flows resume.
			// Pause sets it to 0, which makes Time.deltaTime zero for the whole scene, not only
			// for this presenter.
			Time.timeScale = 1f;
			this.ResumeTimer();
			this.ResumeMultipleFlow(BacteriaType.Fine.ToString());
			this.ResumeMultipleFlow(BacteriaType.Thorn.ToString());
			this.ResumeMultipleFlow(BacteriaType.Wart.ToString());
		}

		public void Pause()
		{
			Time.timeScale = 0f;
			this.PauseTimer();
			this.PauseMultipleFlow(BacteriaType.Fine.ToString());
			this.PauseMultipleFlow(BacteriaType.Thorn.ToString());
			this.PauseMultipleFlow(BacteriaType.Wart.ToString());
		}

		public class Factory : DefaultPresenterFactory<PrototypeBloodVesselPresenter>
		{
			protected override void Initialize(PrototypeBloodVesselPresenter instance)
			{
				base.Initialize(instance);

				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.TimerUseCase = new TimerUseCase.Factory().Create();
				instance.ModelFlowUseCase = new ModelFlowUseCase<BacteriaModel, BacteriaEntity, BacteriaEntityList, BacteriaModelTranslator>.Factory().Create();
				// Points are stored under "BloodVesselPoint" at the shared save path, kept apart
				// from the intestine prototype's "IntestinePoint".
				instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "BloodVesselPoint");
				instance.MultipleModelFlowUseCase = new MultipleModelFlowUseCase.Factory().Create();
				instance.BacteriaModelMapUseCase = new ModelMapUseCase<BacteriaModel, BacteriaEntity, BacteriaEntityList, BacteriaModelTranslator>.Factory().Create();
				instance.SpawnObjectPoolUseCase = new SpawnObjectPoolUseCase.Factory().Create();
			}
		}
	}
}
