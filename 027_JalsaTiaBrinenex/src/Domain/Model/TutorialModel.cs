/*
 * Keeps whether the tutorial has been watched as a reactive flag, false at first.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Utility;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    public class TutorialModel : ITutorialModel {
        public ReactiveProperty<bool> Watched { get; set; } = new ReactiveProperty<bool>( false );
    }
}
