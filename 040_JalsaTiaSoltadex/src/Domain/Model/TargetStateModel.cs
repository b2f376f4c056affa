/*
 * Mutable target state: Id is -1 until assigned, and InBounds notifies subscribers when its value
 * changes.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Soltadex.Domain.Model
{
    public class TargetStateModel : IModel
    {
        public int Id = -1;
        public ReactiveProperty<bool> InBounds { get; } = new ReactiveProperty<bool>();
    }
}
