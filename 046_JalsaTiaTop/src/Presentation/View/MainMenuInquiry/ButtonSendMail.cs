/*
 * Registers itself with the presenter as ButtonSendMailView and forwards every click to
 * OnTapButtonSendMail, with no throttling and no tap sound.
 */
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.MainMenuInquiry;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Top.Presentation.View.MainMenuInquiry
{
    public class ButtonSendMail : UIBehaviour, IView, AccessorUtility.IAnimatorAccessor
    {
        protected override void Start()
        {
            base.Start();

            this.GetPresenter().ButtonSendMailView = this;

            this.OnPointerClickAsObservable()
                .Subscribe(_ => this.GetPresenter().OnTapButtonSendMail());
        }
    }
}
