using System;
using UniRx;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Signals the moment the tanker starts moving.
	/// </summary>
	public interface ILoadedOnTankerUseCase : IUseCase
	{
		/// <summary>
		/// 移動スタートを通知する
		/// </summary>
		void OnBeginMoveTanker();

		/// <summary>
		/// 移動スタートを監視可能な形式で提供する
		/// </summary>
		/// <value>The on begin move tanker as observable.</value>
		IObservable<Unit> OnBeginMoveTankerAsObservable {get;}
	}
}
