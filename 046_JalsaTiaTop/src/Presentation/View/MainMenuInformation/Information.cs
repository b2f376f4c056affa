/*
 * Hands itself to the presenter as InformationView, then calls OnStartInformation, so the view is
 * set before startup logic runs.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.MainMenuInformation;

namespace JalsaTia.Top.Presentation.View.MainMenuInformation
{
    public class Information : MonoBehaviour, IView, AccessorUtility.IAnimatorAccessor
    {
        void Start()
        {
            this.GetPresenter().InformationView = this;

            this.GetPresenter().OnStartInformation();
        }
    }
}
