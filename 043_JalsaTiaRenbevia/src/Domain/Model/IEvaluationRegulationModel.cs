/*
 * Declares a model exposing a map from integer keys to star types for evaluation.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Domain.Model
{
	public interface IEvaluationRegulationModel : IModel
	{
		Dictionary<int, StarType> RegulationMap { get; }
	}
}
