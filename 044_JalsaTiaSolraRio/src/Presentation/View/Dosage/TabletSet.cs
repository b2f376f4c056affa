/*
 * Turns this tablet group on at start only when the presenter's DosageFormType is Tablet, and off
 * for every other form.
 */
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;


namespace JalsaTia.SolraRio.Presentation.View.Dosage
{
    public class TabletSet : UIBehaviour,IView
    {
        protected override void Start()
        {
            base.Start();

            ConfigureActive();
        }


        private void ConfigureActive()
        {
            // Evaluated once in Start, so a later change of form does not show or hide the group.
            gameObject.SetActive(this.GetPresenter().DosageFormType == Domain.Enumerates.DosageFormType.Tablet);
        }
        
    }
}
