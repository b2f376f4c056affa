using UniRx;
using System;
using CAFU.Core.Domain.UseCase;
using System.Collections.Generic;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Drives the challenge version of the delivery task, where the level goes up as the score
	/// grows.
	/// </summary>
	public interface ITransportGasChallengeUseCase : IUseCase
	{
		/// <summary>
		/// Checks the given score against the level rules and raises OnChangeLevelAsObservable when
		/// the level changes.
		/// </summary>
		void CheckChangeLevel(int score);

		/// <summary>
		/// ハウスモデルリスト(並べ替えた　Top　Ver)
		/// </summary>
		/// <returns></returns>
		List<IHouseModel> GetRandomizedHouseModelListTop ();

		/// <summary>
		/// ハウスモデルリスト(並べ替えた　Bottom　Ver)
		/// </summary>
		/// <returns></returns>
		List<IHouseModel> GetRandomizedHouseModelListBottom ();

		/// <summary>
		/// レベルが上がったら通知する
		/// </summary>
		/// <returns>The change level as observable.</returns>
		IObservable<ILevelTransportGasModel> OnChangeLevelAsObservable ();

		/// <summary>
		/// 正しいガスタンクを配置した場合に新規ストリームを返す
		/// </summary>
		/// <returns>The observable.</returns>
		/// <param name="houseModel">House model.</param>
		IObservable<Unit> OnDragCorrectGasTankAsObservable (IHouseModel houseModel);

		/// <summary>
		/// 正しい家の数が返って来る
		/// </summary>
		/// <returns>The num house correct.</returns>
		IObservable<int> CountHouseCorrectAsObservable ();

		/// <summary>
		/// チャレンジ版作業開始
		/// </summary>
		void Start ();

		/// <summary>
		/// チャレンジ版終了
		/// </summary>
		void Finish ();

		/// <summary>
		/// ３つ × ３つを満たしたことを通知する
		/// </summary>
		/// <returns>The all house correct as observable.</returns>
		IObservable<Unit> OnAllHouseCorrectAsObservable ();

		/// <summary>
		/// 正しい家に置かれた時に利用する.
		/// 正しいの数を増やす
		/// </summary>
		void IncreaseCountHouseCorrect ();

		/// <summary>
		/// 正しい家の数 (変換して利用する)
		/// </summary>
		/// <returns>The house correct.</returns>
		int CountHouseCorrect ();

		/// <summary>
		/// ガスタンクが置かれた
		/// </summary>
		/// <param name="houseModel">House model.</param>
		void DroppedGasTank (IHouseModel houseModel);

		/// <summary>
		/// 正しいか？
		/// </summary>
		/// <returns><c>true</c>, if correct was ised, <c>false</c> otherwise.</returns>
		/// <param name="gasTankType">Gas tank type.</param>
		/// <param name="houseModel">House model.</param>
		bool IsCorrect (GasTankType gasTankType, IHouseModel houseModel);

		/// <summary>
		/// 正しい家にガスタンクが３つ置かれたらTrueを返す
		/// </summary>
		/// <returns>The done set.</returns>
		bool IsDoneSet ();
	}
}
