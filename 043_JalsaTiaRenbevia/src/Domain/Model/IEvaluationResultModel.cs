/*
 * Declares a model with two maps keyed by scene name: the star type earned in each scene and a
 * float time result for each scene.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Domain.Model
{
	public interface IEvaluationResultModel : IModel
	{
		/// <summary>
		/// 獲得した評価のMapをリストで返す｡
		/// Listの要素数を見ることで演出回数を設定できる｡
		/// </summary>
		Dictionary<SceneName, StarType> ResultMap { get; }

		/// <summary>
		/// チュートリアルで移送した所要時間のMap
		/// </summary>
		Dictionary<SceneName, float> ResultTime { get; }
	}
}
