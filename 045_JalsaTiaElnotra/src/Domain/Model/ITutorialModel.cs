using CAFU.Core.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// チュートリアルモデルのインターフェース
	/// </summary>
	public interface ITutorialModel : IModel
	{
		/// <summary>
		/// チュートリアル見たかどうか
		/// </summary>
		bool WatchedTutorial { get; }
	}
}
