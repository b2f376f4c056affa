/*
 * Reads and writes the udon and negi scores held in a score model that the nested Factory creates.
 * Each getter and setter passes straight through with no checks.
 */
namespace JalsaTia.PribeTia.Domain.UseCase
{
	using UnityEngine;
	using UniRx;
	using CAFU.Core.Domain.Model;
	using CAFU.Core.Domain.UseCase;
	using CAFU.Core.Domain.View.Adapter;
	using JalsaTia.PribeTia.Application.Enumerate;
	using JalsaTia.PribeTia.Application.Model;
	using JalsaTia.PribeTia.Domain.Model;

	public class ScoreUserCase : IScoreUserCase
	{
		#region Property

		private IScoreModel ScoreModel { get; set; }

		#endregion

		#region Method

		public int GetUdonScore()
		{
			return this.ScoreModel.UdonScore;
		}

		public void SetUdonScore(int score)
		{
			this.ScoreModel.UdonScore = score;
		}

		public int GetNegiScore()
		{
			return this.ScoreModel.NegiScore;
		}

		public void SetNegiScore(int score)
		{
			this.ScoreModel.NegiScore = score;
		}
		#endregion

		public class Factory : DefaultUseCaseFactory<ScoreUserCase>
		{
			protected override void Initialize(ScoreUserCase instance)
			{
				base.Initialize(instance);

				// This must run before any getter or setter, since they all dereference
				// ScoreModel.
				instance.ScoreModel = new DefaultModelFactory<ScoreModel>().Create();
			}
		}
	}
}

namespace JalsaTia.PribeTia.Application.Model { }
