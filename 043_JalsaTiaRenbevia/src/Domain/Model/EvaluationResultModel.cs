/*
 * Tracks a star rating and a float time for each of the three scored scenes. Both maps start with
 * all three scenes present, rated Star3 with time 0, so lookups by these keys succeed. The map
 * references are get-only, but their entries can still be overwritten.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Domain.Model
{
	public class EvaluationResultModel : IEvaluationResultModel
	{
		public EvaluationResultModel()
		{
			ResultMap = new Dictionary<SceneName, StarType>
			{
				{SceneName.TransmissionGas, StarType.Star3},
				{SceneName.TransportGas, StarType.Star3},
				{SceneName.TransportGas_Challenge, StarType.Star3}
			};
			ResultTime = new Dictionary<SceneName, float>
			{
				{SceneName.TransmissionGas, default},
				{SceneName.TransportGas, default},
				{SceneName.TransportGas_Challenge,default}
			};
		}
		public Dictionary<SceneName, StarType> ResultMap { get; }
		public Dictionary<SceneName, float> ResultTime { get; }
	}
}
