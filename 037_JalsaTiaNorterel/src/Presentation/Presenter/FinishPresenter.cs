/*
 * Backs the finish screen. TransitionToTitle and TransitionToMenu each turn a SceneName member
 * into its fully qualified name and pass it to TransitionUseCase. The nested Factory fills all
 * four use-case properties. A presenter must therefore come from that factory before either
 * transition is called, or the null TransitionUseCase throws.
 */
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.ViewModel;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Application;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Presentation.ViewModel;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Translator;
using JalsaTia.Common.ParentalGate.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Flow.Presentation.Presenter;
using CAFU.Flow.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using UniRx;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.Presenter
{
    public class FinishPresenter : IButtonTransitionPresenter, IMusicPresenter<MusicName>, IFinishAdvertiseLoadablePresenter, IAnalyticsPresenter
    {

        /// <summary>
        /// TransitionUseCase用意
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }
        /// <summary>
        /// This and the other use cases are set only by the Factory below, and the private setters
        /// stop later code from swapping them.
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// タイトルに遷移
        /// </summary>
        public void TransitionToTitle()
        {
            // GetFullQualifiedSceneName turns the enum member into the name that Transition
            // expects; the menu transition differs only in the member passed.
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// 選択画面に遷移
        /// </summary>
        public void TransitionToMenu()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// This is the label the presenter reports for analytics; the other presenters use their
        /// own snake_case labels, such as malt_catch.
        /// </summary>
        public string AnalyticsSceneName => "finish";

        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            protected override void Initialize(FinishPresenter instance)
            {
                // Base initialization runs first, then each use case comes from a newly
                // constructed factory with no arguments, unlike the point and key-value factories
                // in the malt catch presenters.
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
            }
        }
    }
}
