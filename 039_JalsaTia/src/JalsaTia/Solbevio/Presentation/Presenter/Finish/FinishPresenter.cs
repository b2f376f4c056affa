/*
 * Presents the finish screen: the Factory builds the transition, music, timeline, advertise and
 * routing use cases, the title music plays again once the advertisement ends, and the two buttons
 * lead to player select for a replay or back to the title.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Common.Transition.Domain.UseCase;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.Presenter.Finish
{
    public class FinishPresenter : ITimelinePresenter<TimelineName.Finish, TimelineEntity.Finish>,
        IButtonTransitionPresenter,
        IMusicPresenter<MusicName>,
        IFinishAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Finish, TimelineEntity.Finish> TimelineUseCase { get; private set; }
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// The properties have private setters, so this nested factory is where all five use cases
        /// get their values.
        /// </summary>
        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            protected override void Initialize(FinishPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Finish, TimelineEntity.Finish>.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }

        public void OnEndAdvertise()
        {
            // Runs only after the advertisement ends, so the title music does not start while it
            // is showing.
            MusicUseCase.Play(MusicName.Title, true, true);
        }
        /// <summary>
        /// Replay goes to player select rather than straight into a match.
        /// </summary>
        public void OnButtonReplayClick()
        {
            TransitionUseCase.Transition(SceneName.PlayerSelect.ToFullQualifiedName());
        }
        public void OnButtonFinishClick()
        {
            TransitionUseCase.Transition(SceneName.Title.ToFullQualifiedName());
        }
    }
}
