/*
 * Keeps a get-only reactive flag for the pack selection state, false at first.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    public class PackSelectionStateModel : IPackSelectionStateModel {
        public ReactiveProperty<bool> SelectionState { get; } = new ReactiveProperty<bool>( false );
    }
}
