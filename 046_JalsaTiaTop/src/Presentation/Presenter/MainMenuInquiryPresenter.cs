/*
 * Drives the inquiry window: starting it plays the Show animation, and tapping the send-mail
 * button plays the button's tap animation and asks MenuUseCase to send mail only once that
 * animation ends.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Top.Domain.UseCase;
using JalsaTia.Top.Presentation.View.MainMenuInquiry;
using UniRx;

namespace JalsaTia.Top.Presentation.Presenter
{
    public class MainMenuInquiryPresenter : IPresenter
    {
        private ButtonUseCase ButtonUseCase { get; set; }
        private WindowUseCase WindowUseCase { get; set; }
        private MenuUseCase MenuUseCase { get; set; }
        public Inquiry InquiryView { private get; set; }
        public ButtonSendMail ButtonSendMailView { private get; set; }

        public void OnStartInquiry()
        {
            WindowUseCase.Show(InquiryView);
        }

        public void OnTapButtonSendMail()
        {
            // The subscription is made before Tap is called so the end-of-animation event is not
            // missed; Take(1) makes each tap send at most one mail and ends the subscription
            // afterwards.
            ButtonUseCase.OnEndAnimation(ButtonSendMailView)
                .Take(1)
                .Subscribe(_ =>
                {
                    MenuUseCase.SendMail();
                });

            ButtonUseCase.Tap(ButtonSendMailView, false);
        }

        public class Factory : DefaultPresenterFactory<MainMenuInquiryPresenter>
        {
            protected override void Initialize(MainMenuInquiryPresenter instance)
            {
                base.Initialize(instance);
                // ButtonUseCase is constructed directly, while the other use cases come from their
                // factories.
                instance.ButtonUseCase = new ButtonUseCase();
                instance.WindowUseCase = new WindowUseCase.Factory().Create();
                instance.MenuUseCase = new MenuUseCase.Factory().Create();
            }
        }
    }
}
