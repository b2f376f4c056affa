/*
 * Shows the information window by handing its view to WindowUseCase, which sets the Show trigger
 * on the view's animator.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Top.Domain.UseCase;
using JalsaTia.Top.Presentation.View.MainMenuInformation;

namespace JalsaTia.Top.Presentation.Presenter
{
    public class MainMenuInformationPresenter : IPresenter
    {
        private WindowUseCase WindowUseCase { get; set; }
        /// <summary>
        /// Assigned from outside and has no public getter; it must be set before OnStartInformation
        /// runs, because the presenter passes it on without a null check.
        /// </summary>
        public Information InformationView { private get; set; }

        public void OnStartInformation()
        {
            WindowUseCase.Show(InformationView);
        }

        public class Factory : DefaultPresenterFactory<MainMenuInformationPresenter>
        {
            protected override void Initialize(MainMenuInformationPresenter instance)
            {
                base.Initialize(instance);
                instance.WindowUseCase = new WindowUseCase.Factory().Create();
            }
        }
    }
}
