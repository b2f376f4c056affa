/*
 * Drives the character select scene: on start it plays a background track and the Show timeline,
 * and each character button stores the chosen clerk type through ClerkUseCase before moving to
 * another scene. The two non-player clerk types lead to Reception, the two player types lead to
 * Photography, and Back returns to Title without touching the clerk choice.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using static JalsaTia.Obdara.Data.Entity.TimelineEntity;
using JalsaTia.Obdara.Domain.UseCase;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class CharacterSelectPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.CharacterSelect, CharacterSelect>,
        IPresenter
    {
        public class Factory : DefaultPresenterFactory<CharacterSelectPresenter>
        {
            protected override void Initialize(CharacterSelectPresenter instance)
            {
                // Every use case is created here, so StartScene and the tap handlers need an
                // instance made by this factory.
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase =
                    new TimelineUseCase<TimelineName.CharacterSelect, CharacterSelect>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.ClerkUseCase = new ClerkUseCase.Factory().Create();
            }
        }

        private ClerkUseCase ClerkUseCase { get; set; }

        /// <summary>
        /// Exposed publicly along with TimelineUseCase; this.PlayMusic and this.GetPlayableDirector
        /// are extension calls on the implemented presenter interfaces, not members of this class.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.CharacterSelect, CharacterSelect> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        public void StartScene()
        {
            this.PlayMusic(MusicName.Bgm2, true, true);
            this.GetPlayableDirector(TimelineName.CharacterSelect.Show).Play();
        }

        public void OnTapButtonMan()
        {
            // The clerk type is stored before the transition starts, the same order every
            // character handler keeps.
            ClerkUseCase.SetClerkModel(ClerkType.Man);
            TransitionUseCase.Transition(SceneName.Reception.GetFullQualifiedSceneName());
        }

        public void OnTapButtonWoman()
        {
            ClerkUseCase.SetClerkModel(ClerkType.Woman);
            TransitionUseCase.Transition(SceneName.Reception.GetFullQualifiedSceneName());
        }

        public void OnTapButtonManPlayer()
        {
            ClerkUseCase.SetClerkModel(ClerkType.ManPlayer);
            TransitionUseCase.Transition(SceneName.Photography.GetFullQualifiedSceneName());
        }

        public void OnTapButtonWomanPlayer()
        {
            ClerkUseCase.SetClerkModel(ClerkType.WomanPlayer);
            TransitionUseCase.Transition(SceneName.Photography.GetFullQualifiedSceneName());
        }

        public void OnTapButtonBack()
        {
            // Leaves the stored clerk type unchanged.
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }
    }
}
