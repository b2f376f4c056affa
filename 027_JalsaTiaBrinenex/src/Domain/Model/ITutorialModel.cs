/*
 * Declares the singleton model tracking, as an observable value, whether the tutorial was watched.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model
{
    public interface ITutorialModel : ISingletonModel
    {
        ReactiveProperty<bool> Watched { get; set; }
    }
}
