using System;
using UniRx;
using CAFU.Core.Domain.UseCase;
using System.Collections.Generic;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Drives the delivery task, in which gas tanks are dragged onto the houses that match them.
	/// </summary>
	public interface ITransportGasUseCase : IUseCase
	{
		/// <summary>
		/// ハウスモデルリスト(並べ替えた　Top　Ver)
		/// </summary>
		/// <returns></returns>
		List<IHouseModel> GetRandomizedHouseModelListTop();

		/// <summary>
		/// ハウスモデルリスト(並べ替えた　Bottom　Ver)
		/// </summary>
		/// <returns></returns>
		List<IHouseModel> GetRandomizedHouseModelListBottom();

		/// <summary>
		/// 正しいガスタンクを配置した場合に新規ストリームを返す
		/// </summary>
		/// <returns>The observable.</returns>
		/// <param name="houseModel">House model.</param>
		IObservable<Unit> OnDragCorrectGasTankAsObservable(IHouseModel houseModel);

		/// <summary>
		/// 正しいセットを配置した場合に新規ストリームを返す
		/// </summary>
		/// <returns>The observable.</returns>
		IObservable<Unit> OnDragSetCorrectHouseAsObservable();

		/// <summary>
		/// セット底辺のハウスが正解であることを通知する
		/// </summary>
		/// <returns></returns>
		IObservable<Unit> OnCorrectHalfHousePerSetAsobservable();

		/// <summary>
		/// 家の数が返って来る
		/// </summary>
		/// <returns>The num house correct.</returns>
		IObservable<int> CountHouseCorrectAsObservable();

		/// <summary>
		/// 作業開始（家をリストアップ、ガスタンクの情報をセット）
		/// </summary>
		void Start();

		/// <summary>
		/// 作業終了
		/// </summary>
		void Finish();

		/// <summary>
		/// 正しい家に置かれた時に正しい数を増やす
		/// </summary>
		void IncreaseCountHouseCorrect();

		/// <summary>
		/// 正しい家の数を返す
		/// </summary>
		/// <returns>The house correct.</returns>
		int CountHouseCorrect();

		/// <summary>
		/// 正しい置かれ方か
		/// </summary>
		/// <returns><c>true</c>, if correct was isded, <c>false</c> otherwise.</returns>
		/// <param name="gasTankType">Gas tank type.</param>
		/// <param name="houseModel">House model.</param>
		bool IsCorrect(GasTankType gasTankType,IHouseModel houseModel);

		/// <summary>
		/// ガスタンクが置かれた
		/// </summary>
		/// <param name="houseModel">House model.</param>
		void DroppedGasTank(IHouseModel houseModel);
	}
}
