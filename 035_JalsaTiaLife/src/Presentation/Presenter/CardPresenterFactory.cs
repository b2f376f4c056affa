/*
 * Builds CardPresenter. KeyValueUseCase is created first, because the rewards repository comes
 * from it under PATH_TO_REWARDS. RewardUseCase uses the same key, count and path constants as the
 * character presenter's factory. All the use cases are assigned before Initialize, which calls
 * RewardUseCase.Load.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Presentation.Presenter
{
    public partial class CardPresenter
    {
        public new class Factory : DefaultPresenterFactory<CardPresenter>
        {
            protected override void Initialize(CardPresenter instance)
            {
                // The base presenter setup runs before any use case is assigned.
                base.Initialize(instance);

                // KeyValueUseCase
                instance.KeyValueUseCase = new KeyValueUseCase.Factory().Create();

                // MusicUseCase
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();

                // TimelineUseCase
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Card, TimelineEntity.Card>.Factory().Create();

                // RoutingUseCase
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();

                // TransitionUseCase
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                // LalapiCardUseCase
                instance.LalapiCardUseCase = new LalapiCardUseCase.Factory().Create();

                // RewardUseCase
                instance.RewardUseCase = new RewardUseCase.Factory().Create(
                    key: Constants.KEY_TO_REWARDS,
                    count: Constants.REWARDS_COUNT,
                    repository: instance.KeyValueUseCase.KeyValueRepository(Constants.PATH_TO_REWARDS)
                );

                // ShowLalapiCardUseCase
                instance.ShowLalapiCardUseCase = new ShowLalapiCardUseCase.Factory().Create();

                // Must stay last: Initialize uses RewardUseCase, which only exists after the
                // assignments above.
                instance.Initialize();
            }
        }
    }
}
