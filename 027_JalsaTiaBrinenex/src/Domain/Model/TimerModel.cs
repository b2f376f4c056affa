using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    /// <summary>
    /// Holds a get-only reactive float timer that starts at zero.
    /// </summary>
    public class TimerModel : IModel {
        public ReactiveProperty<float> Timer { get; } = new ReactiveProperty<float>( 0f );
    }
}
