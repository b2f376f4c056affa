using CAFU.Core.Domain.UseCase;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Domain.UseCase
{
	/// <summary>
	/// ゲームのタイプのユースケースインターフェース
	/// </summary>
	public interface IGameTypeUseCase : ISingletonUseCase
	{
		/// <summary>
		/// ゲームの種類をセットする
		/// </summary>
		/// <param name="gameType">ゲームの種類</param>
		void SetGameType(GameType gameType);
		
		/// <summary>
		/// ゲームの種類を取得する
		/// </summary>
		/// <returns>ゲームの種類</returns>
		GameType GetGameType();
	}
}
