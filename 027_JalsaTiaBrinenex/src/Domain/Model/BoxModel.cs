/*
 * Holds a reactive start number, 0 at first, that subscribers can observe.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    public class BoxModel : IBoxModel {
        public ReactiveProperty<int> StartNumber { get; set; } = new ReactiveProperty<int>( 0 );
    }
}
