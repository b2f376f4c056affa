using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// チュートリアルのエンティティインターフェース
	/// </summary>
	public interface ITutorialEntity : IEntity
	{
		/// <summary>
		/// チュートリアル鑑賞済みかどうか
		/// </summary>
		bool WatchedTutorial { get; }
	}
}
