/*
 * Serializable set of three integer thresholds, one per star level, filled in the inspector and
 * exposed read-only.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
	[System.Serializable]
	public class EvaluationRegulationEntity : IEvaluationRegulationEntity
	{
		[SerializeField]
		private int star3 = default(int);

		[SerializeField]
		private int star2 = default(int);

		[SerializeField]
		private int star1 = default(int);

		public int Star3 => star3;
		public int Star2 => star2;
		public int Star1 => star1;
	}
}
