/*
 * Sends each menu button to a scene. The udon and negi buttons open their game scenes, and back
 * returns to the title. Every move goes through TransitionUseCase instead of loading the scene
 * directly. The factory fills in the transition, routing and music use cases, and music control
 * comes through IMusicPresenter.
 */
using System.Runtime.CompilerServices;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.UseCase;
using JalsaTia.PribeTia.Presentation.View;
using JalsaTia.Common.Transition.Domain.UseCase;
using UniRx;

namespace JalsaTia.PribeTia.Presentation.Presenter
{
    public class MenuPresenter : IMusicPresenter<MusicName>
    {
        /// <summary>
        /// Has no access modifier, so it is private. Only the factory sets it.
        /// </summary>
        TransitionUseCase TransitionUseCase {get;set;}
        
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; set; }

        public string AnalyticsSceneName { get { return "menu"; } }
        
        public void OnClickButtonUdon()
        {
            this.TransitionUseCase.Transition(SceneName.Udon.GetFullQualifiedSceneName());
        }

        public void OnClickButtonNegi()
        {
            // Enters the scene driven by CutNegiPresenter. The result screen's replay button leads
            // back to this menu.
            this.TransitionUseCase.Transition(SceneName.CutNegi.GetFullQualifiedSceneName());
        }

        public void OnClickButtonBack()
        {
            this.TransitionUseCase.Transition( SceneName.Title.GetFullQualifiedSceneName());
        }
        
        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}
