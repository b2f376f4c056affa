/*
 * Closes the parent menu by unloading the Main_Menu_Parent scene through the routing use case;
 * MainMenuPresenter loads that same scene additively when its parent button is tapped.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Top.Application.Enumerate;

namespace JalsaTia.Top.Presentation.Presenter
{
    public class MainMenuParentPresenter : IPresenter
    {
        private RoutingUseCase RoutingUseCase { get; set; }

        public void OnTapButtonClose()
        {
            RoutingUseCase.UnloadScene(SceneName.Main_Menu_Parent);
        }

        public class Factory : DefaultPresenterFactory<MainMenuParentPresenter>
        {
            protected override void Initialize(MainMenuParentPresenter instance)
            {
                // RoutingUseCase is only assigned here, so instances not built by Factory throw on
                // OnTapButtonClose.
                base.Initialize(instance);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
    }
}
