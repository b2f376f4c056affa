/*
 * Presenter for the player select screen that wires music, timeline, scene transition and
 * round-turn use cases. Load reads the stored round-turn data and then clears it; SelectPlayer
 * sets up a round from the given number and saves it; BackToTitle moves to the title scene. The
 * round-turn use case sits on a key-value repository at Constants.KeyValuePath, the same path
 * MapTurnPresenter's factory uses, so a saved setup is kept in that store.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using JalsaTia.Solbevio.Domain.UseCase;
using TimelineName = JalsaTia.Solbevio.Application.Enumerates.TimelineName.PlayerSelect;
using Mutes = JalsaTia.Solbevio.Application.Enumerates.MusicName;

namespace JalsaTia.Solbevio.Presentation.Presenter.PlayerSelect
{
    public class PlayerSelectPresenter : IMusicPresenter<Mutes>, ITimelinePresenter<TimelineName, JalsaTia.Solbevio.Data.Entity.TimelineEntity.PlayerSelect>, IButtonTransitionPresenter, IRoundTurnPresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }
        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }
        public IMusicUseCase<Mutes> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName, JalsaTia.Solbevio.Data.Entity.TimelineEntity.PlayerSelect> TimelineUseCase { get; private set; }

        public void Load()
        {
            RoundTurnUseCase.Load();
            // Clear comes after Load, so each visit to this screen starts from emptied round-turn
            // state instead of whatever an earlier round stored.
            RoundTurnUseCase.Clear();
        }

        public void SelectPlayer(int number)
        {
            RoundTurnUseCase.SetUp(number, Constants.PlayerColorSelect.BlankIds);
            // Save writes the setup to the key-value store; SetUp alone is not followed by any
            // other save here.
            RoundTurnUseCase.Save();
        }

        public void BackToTitle()
        {
            // The enum value is turned into its full scene name before the transition is
            // requested.
            TransitionUseCase.Transition(SceneName.Title.ToFullQualifiedName());
        }

        public class Factory : DefaultPresenterFactory<PlayerSelectPresenter>
        {
            protected override void Initialize(PlayerSelectPresenter instance)
            {
                base.Initialize(instance);
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<Mutes>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName, JalsaTia.Solbevio.Data.Entity.TimelineEntity.PlayerSelect>.Factory().Create();
            }
        }
    }
}
