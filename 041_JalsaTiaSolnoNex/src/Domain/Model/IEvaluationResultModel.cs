/*
 * The star rating earned per scene; indexing a scene that has not been added throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public interface IEvaluationResultModel : IModel
    {
		Dictionary<SceneName, StarType> ResultMap { get; }
    }
}
