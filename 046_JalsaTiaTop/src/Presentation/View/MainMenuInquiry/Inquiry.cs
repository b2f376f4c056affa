/*
 * Hands itself to the presenter as InquiryView, then calls OnStartInquiry, so the view is set
 * first.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.MainMenuInquiry;

namespace JalsaTia.Top.Presentation.View.MainMenuInquiry
{
    public class Inquiry : MonoBehaviour, IView, AccessorUtility.IAnimatorAccessor
    {
        void Start()
        {
            this.GetPresenter().InquiryView = this;

            this.GetPresenter().OnStartInquiry();
        }
    }
}
