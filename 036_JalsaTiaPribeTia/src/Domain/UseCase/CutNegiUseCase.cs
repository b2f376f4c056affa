/*
 * Tracks the negi-cutting score and relays tap and cut input as UniRx event streams. Each input
 * method such as RightTapDown pushes a Unit through a private Subject, and the matching
 * AsObservable method hands subscribers a read-only view of it; plain Subjects keep no history, so
 * a push made before anyone subscribes is lost. CountUp updates score and stock in the model,
 * whose reactive values feed the two score observables. Voice clips and their score thresholds
 * come from an excite-voice repository. Every member relies on the nested Factory having filled
 * these properties first.
 */
namespace JalsaTia.PribeTia.Domain.UseCase
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	using UniRx;
	using CAFU.Generics.Domain.Repository;
	using CAFU.Generics.Data.DataStore;
	using CAFU.Core.Domain.Model;
	using CAFU.Core.Domain.UseCase;
	using CAFU.Core.Domain.View.Adapter;
	using CAFU.Core.Utility;
	using JalsaTia.PribeTia.Application.Model;
	using JalsaTia.PribeTia.Domain.Model;
	using JalsaTia.PribeTia.Data.Entity;

	public class CutNegiUseCase : IUseCase
	{
		#region Property

		private CutNegiModel CutNegiModel { get; set; }
		private Subject<Unit> OnRightTapDown { get; set; }
		private Subject<Unit> OnLeftTapDown { get; set; }
		private Subject<Unit> OnCutTrigger { get; set; }
		private Subject<Unit> OnCutDown { get; set; }

		private IGenericRepository<ExciteVoiceMapEntityList> ExciteVoiceRepository { get; set; }

		#endregion

		#region Method
		public CutNegiUseCase()
		{
			
		}

		private void Initialize()
		{
		}

		public void CountUp()
		{
			this.CutNegiModel.CutNegiScore.Value++;
			// Stock is the score modulo 10, so it runs from 0 to 9 and returns to 0 on every tenth
			// cut; for example, score 23 gives stock 3.
			this.CutNegiModel.CurrentCutNegiStock.Value = this.CutNegiModel.CutNegiScore.Value % 10;
		}

		public IObservable<int> OnCutNegiScoreAsObservable()
		{
			return this.CutNegiModel.CutNegiScore.AsObservable();
		}

		public IObservable<int> OnCurrentCutNegiStockAsObservable()
		{
			return this.CutNegiModel.CurrentCutNegiStock.AsObservable();
		}

		public void RightTapDown()
		{
			this.OnRightTapDown.OnNext(Unit.Default);
		}

		public IObservable<Unit> OnRightTapDownAsObservable()
		{
			return this.OnRightTapDown.AsObservable();
		}

		public void LeftTapDown()
		{
			this.OnLeftTapDown.OnNext(Unit.Default);
		}

		public IObservable<Unit> OnLeftTapDownAsObservable()
		{
			return this.OnLeftTapDown.AsObservable();
		}

		public void CutTrigger()
		{
			this.OnCutTrigger.OnNext(Unit.Default);
		}

		public IObservable<Unit> OnCutTriggerAsObservable()
		{
			return this.OnCutTrigger.AsObservable();
		}

		public void CutDown()
		{
			this.OnCutDown.OnNext(Unit.Default);
		}

		public IObservable<Unit> OnCutDownAsObservable()
		{
			return this.OnCutDown.AsObservable();
		}

		public int[] GetExciteVoiceScore() 
		{
			return this.ExciteVoiceRepository.GetEntity().List.Select(a => a.Score).ToArray();
		}

		public AudioClip GetExciteVoiceClip(int score)
		{
			// First throws InvalidOperationException when no entry has exactly this score, so pass
			// a value taken from GetExciteVoiceScore; if two entries share a score, the earlier
			// one wins.
			return this.ExciteVoiceRepository.GetEntity().List.First(a => a.Score == score).VoiceAudioClip;
		}

		#endregion

		public class Factory : DefaultUseCaseFactory<CutNegiUseCase>
		{
			protected override void Initialize(CutNegiUseCase instance)
			{
				base.Initialize(instance);

				// Everything is created before instance.Initialize runs, so later calls find no
				// null properties.
				instance.CutNegiModel = new DefaultModelFactory<CutNegiModel>().Create();
				instance.OnRightTapDown = new Subject<Unit>();
				instance.OnLeftTapDown = new Subject<Unit>();
				instance.OnCutTrigger = new Subject<Unit>();
				instance.OnCutDown = new Subject<Unit>();
				instance.ExciteVoiceRepository = new GenericRepository<ExciteVoiceMapEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

				instance.Initialize();
			}
		}
	}
}
