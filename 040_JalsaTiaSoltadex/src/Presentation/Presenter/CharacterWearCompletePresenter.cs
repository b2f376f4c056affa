/*
 * Plays one character-specific show timeline and, when that timeline stops, transitions to the
 * exam scene. The boy or girl timeline is picked from the character value saved in PlayerPrefs.
 * Start and Finish rely on the two use cases that the nested factory assigns.
 */
namespace JalsaTia.Soltadex.Presentation.Presenter
{
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Timeline.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
    using JalsaTia.Common.Transition.Domain.UseCase;
    using JalsaTia.Soltadex.Application.Enumerates;
    using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
    using UnityEngine;
    using UnityEngine.Playables;
    using UnityEngine.Timeline;
    using UniRx;
    using System.Linq;

    public class CharacterWearCompletePresenter : IButtonTransitionPresenter, ITimelinePresenter<TimelineName.CharacterWearComplete, CharacterWearComplete>
    {
        public TransitionUseCase TransitionUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.CharacterWearComplete, CharacterWearComplete> TimelineUseCase { get; private set; }

        public void Start()
        {
            // Any saved value other than 1 picks the boy, including 0, which GetInt returns when
            // nothing has been saved.
            var isBoy = PlayerPrefs.GetInt(Constants.SelectedCharacterSavePath) != 1;
            var name = isBoy ? TimelineName.CharacterWearComplete.BoyShow : TimelineName.CharacterWearComplete.GirlShow;
            var director = this.GetPlayableDirector(name);
            // The stop subscription is attached before Play is called, and Take(1) ends it after
            // the first stop, so Finish runs once.
            director.OnBehaviourStopAsObservable()
                    .Take(1)
                    .Subscribe(_ => Finish());
            director.Play();
        }
        void Finish()
        {
            TransitionUseCase.Transition(SceneName.Exam.GetFullQualifiedSceneName());
        }

        #region "factory"
        public class Factory : DefaultPresenterFactory<CharacterWearCompletePresenter>
        {
            protected override void Initialize(CharacterWearCompletePresenter instance)
            {
                base.Initialize(instance);
                // Both use cases are set here, after base initialization, because Start and Finish
                // use them.
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CharacterWearComplete, CharacterWearComplete>.Factory().Create();
            }
        }
        #endregion
    }
}
