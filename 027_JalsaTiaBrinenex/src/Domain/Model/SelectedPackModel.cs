/*
 * Holds the current pack reactively. Its value is null until a pack is assigned.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    public class SelectedPackModel : ISelectedPackModel {
        public ReactiveProperty<IPackModel> PackModel { get; set; } = new ReactiveProperty<IPackModel>();
    }
}
