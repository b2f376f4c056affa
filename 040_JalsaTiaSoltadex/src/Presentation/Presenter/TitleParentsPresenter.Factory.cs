/*
 * Fills the TitleParentsPresenter's transition, timeline and routing use cases when the factory
 * builds one. The timeline use case is keyed by the TitleParents names, so the presenter's Start
 * can play Show and FinishScene can play Hide; when Hide stops, the routing use case unloads the
 * Title_Parents scene. The setters are private, so this nested factory is the only place they are
 * assigned.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
	/// <summary>
	/// TitleParentsPresenter. Factory.
	/// </summary>
	public partial class TitleParentsPresenter : IButtonTransitionPresenter, ITimelinePresenter<TimelineName.TitleParents, Data.Entity.TimelineEntity.TitleParents>, IParentalGateControllablePresenter
	{
		/// <summary>
		/// Presenterのファクトリ
		/// </summary>
		public class Factory : DefaultPresenterFactory<TitleParentsPresenter>
		{
			#region public 関数

			/// <summary>
			/// インスタンスの初期化.
			/// </summary>
			///
			/// <param name="instance">初期化する対象のインスタンス.</param>
			protected override void Initialize(TitleParentsPresenter instance)
			{
				base.Initialize(instance);

				instance.TransitionUseCase =
					new TransitionUseCase.Factory()
						.Create();
				// 演出用のUseCase DI
				instance.TimelineUseCase =
					new TimelineUseCase<TimelineName.TitleParents, Data.Entity.TimelineEntity.TitleParents>.Factory()
					.Create();

				// シーン遷移用のUseCase DI
				instance.RoutingUseCase =
					new RoutingUseCase.Factory()
						.Create();
			}
			#endregion
		}
	}
}
