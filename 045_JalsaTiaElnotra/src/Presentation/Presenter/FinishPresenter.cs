/*
 * Handles the finish screen. It reports the game type and, through TransitionUseCase, sends the
 * Home button to the Title scene and the Replay button to the Menu scene. The music, advert and
 * routing use cases have public getters and private setters. The nested Factory fills them along
 * with the private transition and game-type use cases.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.UseCase;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    public class FinishPresenter : IMusicPresenter<MusicName>, IFinishAdvertiseLoadablePresenter, IParentalGateControllablePresenter
    {
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        public CAFU.Routing.Domain.UseCase.IRoutingUseCase RoutingUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        private IGameTypeUseCase GameTypeUseCase { get; set; }

        public GameType GetGameType()
        {
            // Only passes the value through from the game-type use case.
            return GameTypeUseCase.GetGameType();
        }

        /// <summary>
        /// タイトル画面に戻る
        /// </summary>
        public void OnPointerDownButtonHome()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// リプレイ
        /// </summary>
        public void OnPointerDownButtonReplay()
        {
            // Replay goes to the Menu scene; no game scene is loaded directly from here.
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Factory クラス for DI
        /// </summary>
        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            protected override void Initialize(FinishPresenter instance)
            {
                base.Initialize(instance);
                // Every use case is created through its own Factory here. Calling GetGameType or a
                // button handler on an instance not built by this Factory would hit null
                // properties.
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.RoutingUseCase = new CAFU.Routing.Domain.UseCase.RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.GameTypeUseCase = new GameTypeUseCase.Factory().Create();
            }
        }
    }
}
