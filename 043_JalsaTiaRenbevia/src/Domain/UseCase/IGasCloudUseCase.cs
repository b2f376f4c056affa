using System;
using JalsaTia.Renbevia.Application.Enumerates;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Switches the gas cloud between speed states according to a given speed.
	/// </summary>
	public interface IGasCloudUseCase : IUseCase
	{
		/// <summary>
		/// ガス雲速度状態を変更する
		/// </summary>
		/// <param name="speed">ガス雲速度</param>
		void SwitchSpeedState(float speed);

		/// <summary>
		/// ガス雲の速度状態変化を監視可能な形式で提供
		/// </summary>
		/// <returns>The change speed state as obsevable.</returns>
		IObservable<GasCloudSpeedState> OnChangeSpeedStateAsObsevable();
	}
}
