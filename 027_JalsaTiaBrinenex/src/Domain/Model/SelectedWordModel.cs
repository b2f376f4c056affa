/*
 * Holds the current word reactively. Its value is null until a word is assigned.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model {
    public class SelectedWordModel : ISelectedWordModel {
        public ReactiveProperty<IWordModel> WordModel { get; set; } = new ReactiveProperty<IWordModel>();
    }
}
