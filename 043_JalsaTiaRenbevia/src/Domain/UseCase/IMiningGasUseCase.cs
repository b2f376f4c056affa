using System;
using JalsaTia.Renbevia.Data.DataStore;
using JalsaTia.Renbevia.Domain.Model;
using UniRx;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Drives the drilling task, in which the player picks up gas pieces and cloud pieces.
	/// </summary>
	public interface IMiningGasUseCase : IUseCase
	{
		/// <summary>
		/// ランダムでガスクラウドモデルを返す.
		/// 仕様：
		///	30パーセント：ガスモデル
		/// 70パーセント：ガス雲モデル
		///		左右は完全ランダム
		/// </summary>
		/// <returns></returns>
		IGasCloudModel GetRandomGasCloud();

		/// <summary>
		/// ５個のガスクラウドモデルが全部掴まれたらそれを通知する
		/// </summary>
		/// <returns>The all gas cloud picked as observable.</returns>
		IObservable<Unit> OnAllGasCloudPickedAsObservable();

		/// <summary>
		/// ガスクラウドモデルをつかんだ数を返す
		/// </summary>
		/// <returns>The gas cloud picked as observer.</returns>
		IObservable<int> CountGasCloudPickedAsObservable();

		/// <summary>
		/// ガスクラウドモデルを掴んだら通知する.
		/// また　5個掴まれたら OnAllGasCloudPickedAsObservable　で通知される.
		/// </summary>
		void PickedGas();
	}
}
