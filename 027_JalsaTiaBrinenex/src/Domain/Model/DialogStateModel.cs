/*
 * Exposes a get-only reactive visibility flag that starts false; subscribers see each change.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    public class DialogStateModel : IDialogStateModel {
        public ReactiveProperty<bool> Visibility { get; } = new ReactiveProperty<bool>( false );
    }
}
