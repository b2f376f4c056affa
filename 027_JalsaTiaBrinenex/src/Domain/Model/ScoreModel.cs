/*
 * Score is reactive and starts at zero, while IncorrectCount is a plain int that raises no
 * notifications.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Utility;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    public class ScoreModel : IScoreModel {
        public ReactiveProperty<int> Score { get; set; } = new ReactiveProperty<int>( 0 );
        public int IncorrectCount { get; set; }
    }
}
