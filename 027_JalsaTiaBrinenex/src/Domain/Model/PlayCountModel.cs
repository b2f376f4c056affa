/*
 * Keeps the play count as a reactive integer that starts at zero.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Utility;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    public class PlayCountModel : IPlayCountModel {
        public ReactiveProperty<int> PlayCount { get; set; } = new ReactiveProperty<int>( 0 );
    }
}
