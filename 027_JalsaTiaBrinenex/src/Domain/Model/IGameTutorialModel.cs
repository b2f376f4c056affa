/*
 * Declares the singleton model tracking, as an observable value, whether the game tutorial was
 * watched.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model
{
    public interface IGameTutorialModel : ISingletonModel
    {
        ReactiveProperty<bool> Watched { get; set; }
    }
}
