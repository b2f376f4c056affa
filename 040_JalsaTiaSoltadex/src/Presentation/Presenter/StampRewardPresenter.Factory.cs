/*
 * Builds a StampRewardPresenter for one pair of timeline name and entity types, filling the reward
 * rule use case that Start queries, the transition use case FinishScene uses and a timeline use
 * case closed over the same T and U. The three properties have non-public setters, so this nested
 * factory is where they get assigned.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Domain.UseCase;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
	/// <summary>
	/// StampRewardPresenter. Factory.
	/// </summary>
	public partial class StampRewardPresenter<T,U> : IButtonTransitionPresenter, ITimelinePresenter<T, U>
		where T : struct
		where U : CAFU.Timeline.Data.Entity.ITimelineEntity<T>
	{
		/// <summary>
		/// Presenterのファクトリ
		/// </summary>
		public class Factory : DefaultPresenterFactory<StampRewardPresenter<T, U>>
		{
			#region public 関数

			/// <summary>
			/// インスタンスの初期化.
			/// </summary>
			///
			/// <param name="instance">初期化する対象のインスタンス.</param>
			protected override void Initialize(StampRewardPresenter<T, U> instance)
			{
				base.Initialize(instance);

				// StampRewardUseCase is private on the presenter; only this nested class can set
				// it.
				instance.StampRewardUseCase =
					new StampRewardUseCase.Factory()
						.Create();

				instance.TransitionUseCase =
					new TransitionUseCase.Factory()
						.Create();

				// 演出用のUseCase DI
				instance.TimelineUseCase =
					new TimelineUseCase<T, U>.Factory()
					.Create();
			}
			#endregion
		}
	}
}
