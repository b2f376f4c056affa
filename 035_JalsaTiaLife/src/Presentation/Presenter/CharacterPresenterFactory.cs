/*
 * Builds CharacterPresenter. KeyValueUseCase is created first, because both the point repository
 * (play count path and key) and the rewards repository come from it. The rewards use case gets the
 * same key, count and path constants as the card presenter's factory, so both work on the same
 * saved rewards. Every use case is assigned before Initialize, which resets the character type,
 * the store timeline state and the unlocked card, then loads points and rewards.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Point.Domain.UseCase;
using CAFU.Generics.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Presentation.Presenter
{
    public partial class CharacterPresenter
    {
        public new class Factory : DefaultPresenterFactory<CharacterPresenter>
        {
            protected override void Initialize(CharacterPresenter instance)
            {
                // The base presenter setup runs before any use case is assigned.
                base.Initialize(instance);

                // KeyValueUseCase
                instance.KeyValueUseCase = new KeyValueUseCase.Factory().Create();

                // MusicUseCase
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();

                // PointUseCase
                instance.PointUseCase = new PointUseCase.Factory().Create(
                    repository: instance.KeyValueUseCase.KeyValueRepository(Constants.PATH_TO_PLAY_COUNT),
                    key: Constants.KEY_TO_PLAY_COUNT
                );

                // RewardUseCase
                instance.RewardUseCase = new RewardUseCase.Factory().Create(
                    key: Constants.KEY_TO_REWARDS,
                    count: Constants.REWARDS_COUNT,
                    repository: instance.KeyValueUseCase.KeyValueRepository(Constants.PATH_TO_REWARDS)
                );

                // TimelineUseCase
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Character, TimelineEntity.Character>.Factory().Create();

                // TransitionUseCase
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                // CharacterTypeUseCase
                instance.CharacterTypeUseCase = new CharacterTypeUseCase.Factory().Create();

                // StoreShowTimelineStateUseCase
                instance.StoreShowTimelineStateUseCase = new SingletonGenericStateUseCase<TimelineName.Store>.Factory().Create();

                // UnlockedCardUseCase
                instance.UnlockedCardUseCase = new UnlockedCardUseCase.Factory().Create();

                // Must stay last: Initialize touches the character type, store timeline, unlocked
                // card, point and reward use cases assigned above.
                instance.Initialize();
            }
        }
    }
}
