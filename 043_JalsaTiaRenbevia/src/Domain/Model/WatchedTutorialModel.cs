/*
 * Holds a reactive watched flag that starts false and can be observed for changes.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Renbevia.Domain.Model
{
    public class WatchedTutorialModel : IWatchedTutorialModel
    {
        public ReactiveProperty<bool> HasWatched { get; set; } = new ReactiveProperty<bool>(false);
    }
}
