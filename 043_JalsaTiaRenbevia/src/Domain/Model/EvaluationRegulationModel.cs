/*
 * Wraps a map from integer keys to StarType values. The constructor keeps the caller's dictionary
 * itself, so later changes to it show through.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Domain.Model
{
	public class EvaluationRegulationModel : IEvaluationRegulationModel
	{
		public Dictionary<Int32, StarType> RegulationMap { get; }

		public EvaluationRegulationModel(Dictionary<int, StarType> regulationMap)
		{
			RegulationMap = regulationMap;
		}
	}
}
