/*
 * Records the star rating earned in each scene.
 */
using System.Collections.Generic;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class EvaluationResultModel : IEvaluationResultModel
    {
        public EvaluationResultModel()
        {
            // All three scenes start at Star3, so a scene whose result is never overwritten keeps
            // the top rating.
            ResultMap = new Dictionary<SceneName, StarType>
            {
                {SceneName.PourLorvora, StarType.Star3},
                {SceneName.PourMilk, StarType.Star3},
                {SceneName.DropFruit, StarType.Star3}
            };
        }

        public Dictionary<SceneName, StarType> ResultMap { get; }
    }
}
