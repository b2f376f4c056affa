/*
 * Maps menu screen actions onto domain use cases. Two methods hand a scene's fully qualified name
 * to the transition use case. Three game-selection methods each pass one GameType through the
 * private SelectGame into the menu use case. All three use cases are set only by the nested
 * factory, so a presenter not built through it has none of them assigned.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using UniRx;
using CAFU.Core.Extensions.UniRx;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates.Menu;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    public class MenuPresenter : IMusicPresenter<MusicName>
    {

        #region private field
        
        #endregion
        #region public property


        /// <summary>
        /// With no access modifier, this and TransitionUseCase are private, so only this class and
        /// its nested factory can reach them.
        /// </summary>
        MenuUseCase MenuUseCase { get; set; }

        TransitionUseCase TransitionUseCase { get; set; }
		
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        #endregion
        #region import method
        
        /// <summary>
        /// サンスクリーンシーンへ遷移
        /// </summary>
        public void TransitionToSunscreen()
        {
            TransitionUseCase.Transition(SceneName.Sunscreen.GetFullQualifiedSceneName());
        }
        
        /// <summary>
        /// タイトルシーンへ遷移
        /// </summary>
        public void TransitionToTitle()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }
        
        /// <summary>
        /// ジャンプサークルのゲームを選択
        /// </summary>
        public void SelectGameJumpCircle()
        {
            SelectGame(GameType.JumpCircle);
        }
        
        /// <summary>
        /// シルエットロトのゲームを選択
        /// </summary>
        public void SelectGameSilhouette()
        {
            SelectGame(GameType.Silhouette);
        }
        
        /// <summary>
        /// キックシューのゲームを選択
        /// </summary>
        public void SelectGameKickShoe()
        {
            SelectGame(GameType.KickShoe);
        }

        #endregion

        #region private method

        /// <summary>
        /// ゲームを選択
        /// </summary>
        void SelectGame(GameType gameType)
        {
            // This is the single route for every game choice, so one change here covers all three
            // public selection methods.
            MenuUseCase.SelectGame(gameType);
        }

        #endregion

        #region factory

        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                // The nested factory may set the private properties because nested types see
                // private members. Base initialization runs before any use case is assigned.
                base.Initialize(instance);

                instance.MenuUseCase = new MenuUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
        #endregion
    }
}
