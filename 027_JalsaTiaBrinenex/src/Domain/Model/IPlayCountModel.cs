/*
 * Declares the singleton model exposing the play count as an observable integer.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model
{
    public interface IPlayCountModel : ISingletonModel
    {
        ReactiveProperty<int> PlayCount { get; set; }
    }
}
