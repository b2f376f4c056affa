/*
 * Holds the score and a reward score as ReactiveProperties, plus a flag for the score-update
 * effect that starts false; the score starts at 0 and the reward score at REWARD_THRESHOLD (20),
 * which GetRewardThreshold also returns.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Torvivan.Domain.Model
{
    public class JumpCircleScoreModel : IJumpCircleScoreModel
    {
        private const int REWARD_THRESHOLD = 20;

        public JumpCircleScoreModel()
        {
            this.Score = new ReactiveProperty<int>(0);
            this.RewardScore = new ReactiveProperty<int>(REWARD_THRESHOLD);
            this.ShouldShowUpdateScoreEffect = false;
        }

        public ReactiveProperty<int> Score { get; set; }

        public ReactiveProperty<int> RewardScore { get; set; }

        public bool ShouldShowUpdateScoreEffect { get; set; }

        public int GetRewardThreshold()
        {
            return REWARD_THRESHOLD;
        }
    }
}
