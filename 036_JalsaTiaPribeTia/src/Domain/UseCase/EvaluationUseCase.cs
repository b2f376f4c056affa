/*
 * Maps a score to an evaluation grade, and a grade to its result sound effect and voice, using an
 * entry list read from a repository that the nested Factory sets up. Each lookup scans the list
 * and takes the first match.
 */
namespace JalsaTia.PribeTia.Domain.UseCase
{
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	using UniRx;
	using CAFU.Core.Domain.Model;
	using CAFU.Core.Domain.UseCase;
	using CAFU.Generics.Domain.Repository;
	using CAFU.Generics.Data.DataStore;
	using CAFU.Generics.Data.Entity;
	using CAFU.Core.Utility;
	using JalsaTia.PribeTia.Data.Entity;
	using JalsaTia.PribeTia.Domain.Model;

	public class EvaluationUseCase : IUseCase
	{
		#region Property
		private IGenericRepository<EvaluationMapEntityList> EvaluationMapRepository { get; set; }
		#endregion

		#region Method
		public int GetEvaluation(int score)
		{
			// Ranges include both ends. If no range covers the score, First throws, and where
			// ranges overlap the earliest entry wins.
			var entity = this.EvaluationMapRepository.GetEntity().List.First(x => x.From <= score && score <= x.To);

			return (int)entity.Evaluation;
		}

		public EvaluationUseCase.SoundData GetSoundData(int evaluation)
		{
			// The evaluation is compared as an int, the same form GetEvaluation returns.
			var entity = this.EvaluationMapRepository.GetEntity().List.First(x => (int)x.Evaluation == evaluation);

			return new SoundData(entity.SeAudioClip , entity.VoiceAudioClip);
		}
		#endregion

		public class Factory : DefaultUseCaseFactory<EvaluationUseCase>
		{
			protected override void Initialize(EvaluationUseCase instance)
			{
				base.Initialize(instance);

				instance.EvaluationMapRepository = new GenericRepository<EvaluationMapEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
			}
		}

		public struct SoundData
		{
			public AudioClip ResultSE;
			public AudioClip ResultVoice;

			public SoundData(AudioClip se, AudioClip voice)
			{
				this.ResultSE = se;
				this.ResultVoice = voice;
			}
		}
	}
}
