/*
 * Wires the use cases a StampPresenter needs when the factory builds one: scene transition, avatar
 * parts, an avatar store bound to Constants.KeyValueSavePath, a pager, a timeline use case keyed
 * by the Stamp timeline names, and routing for loading the reward scene. The properties have
 * private setters, so this nested factory is the only code here that fills them; a StampPresenter
 * made with its public constructor keeps them null.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Pager.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
	/// <summary>
	/// StampPresenter. Factory.
	/// </summary>
	public partial class StampPresenter : IButtonTransitionPresenter, IStampListRenderablePresenter
	{
		/// <summary>
		/// Presenterのファクトリ
		/// </summary>
		public class Factory : DefaultPresenterFactory<StampPresenter>
		{
			#region public 関数

			/// <summary>
			/// インスタンスの初期化.
			/// </summary>
			///
			/// <param name="instance">初期化する対象のインスタンス.</param>
			protected override void Initialize(StampPresenter instance)
			{
				// Base initialization runs before any use case is assigned.
				base.Initialize(instance);

				instance.TransitionUseCase =
					new TransitionUseCase.Factory()
						.Create();

				instance.AvatarPartsUseCase =
					new AvatarPartsUseCase.Factory()
						.Create();
				instance.AvatarStoreUseCase = new AvatarStoreUseCase.Factory()
					.Create(Constants.KeyValueSavePath);
				instance.PagerUseCase = new PagerUseCase.Factory()
					.Create(0, 5, 30);
				// スタンプ演出用のUseCase DI
				instance.TimelineUseCase =
					new TimelineUseCase<TimelineName.Stamp, Data.Entity.TimelineEntity.Stamp>.Factory()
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
