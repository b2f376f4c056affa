using UniRx;
using System.Collections.Generic;
using JalsaTia.Renbevia.Application.Enumerates;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Model
{
	/// <summary>
	/// Holds the house layout and the correct-placement state for one round of deliveries.
	/// </summary>
	public interface ITransportGasModel : IModel
	{
		/// <summary>
		/// 配置する家の最大数 Top
		/// </summary>
		int CountHouseTop { get; }

		/// <summary>
		/// 配置する家の最大数 Bottom
		/// </summary>
		int CountHouseBottom { get; }

		/// <summary>
		/// 最初に見える家の数
		/// </summary>
		int FirstViewHouseCount { get; }

		/// <summary>
		/// 正解している家の数
		/// </summary>
		int CountHouseCorrect { get; set; }

		/// <summary>
		/// 二次元配列で家の正解状態を保持するMap
		/// </summary>
		Dictionary<int, Dictionary<HouseType, ReactiveProperty<bool>>> TransportGasState { get; }

		/// <summary>
		/// 家ごとのガスタンク情報
		/// </summary>
		Dictionary<HouseType, GasTankType> GasTankMap { get; }

		/// <summary>
		/// 家のリスト Top
		/// </summary>
		List<HouseType> HouseListTop { get; }

		/// <summary>
		/// 家のリスト Bottom
		/// </summary>
		List<HouseType> HouseListBottom { get; }

		/// <summary>
		/// 全ての家の数を返します
		/// </summary>
		/// <returns></returns>
		int CountTotalHouse();
		/// <summary>
		/// Reports whether the current set of houses has been served completely.
		/// </summary>
		bool IsDoneSet();

		/// <summary>
		/// 家のインデックスと家の種類からランダムで家をセットする
		/// </summary>
		void GeneratorHouse();
	}
}
