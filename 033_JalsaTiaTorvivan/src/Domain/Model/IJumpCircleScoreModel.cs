/*
 * Model contract that holds the score and the reward score as reactive properties, plus a flag for
 * showing the score-update effect.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface IJumpCircleScoreModel : IModel
    {
        ReactiveProperty<int> Score { get; set; }
        ReactiveProperty<int> RewardScore { get; set; }
        bool ShouldShowUpdateScoreEffect { get; set; }
    }
}
