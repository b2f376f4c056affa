/*
 * Declares a singleton model exposing whether the tutorial was watched as a reactive boolean.
 */
using UniRx;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Model
{
	public interface IWatchedTutorialModel : ISingletonModel
	{
		ReactiveProperty<bool> HasWatched { get; set; }
	}
}
