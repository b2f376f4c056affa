/*
 * Shows the one drug object that matches the presenter's DosageFormType when the view starts and
 * hides the other three.
 */
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;


namespace JalsaTia.SolraRio.Presentation.View.Dosage
{
    public class DrugsSet : UIBehaviour,IView
    {
        /// <summary>
        /// The four drug objects are assigned in the Inspector, and each is either shown or hidden
        /// once in Start.
        /// </summary>
        [SerializeField] private GameObject ointment;

        [SerializeField] private GameObject powder;

        [SerializeField] private GameObject syrup;

        [SerializeField] private GameObject tablet;


        private GameObject Ointment => ointment;
        private GameObject Powder => powder;
        private GameObject Syrup => syrup;
        private GameObject Tablet => tablet;

        
        protected override void Start()
        {
            base.Start();

            ConfigureObjects();
        }


        private void ConfigureObjects()
        {
            // Each flag is a plain equality test against one form type. A Powder form leaves only
            // Powder active, and a form type that matches none of the four hides all of them.
            Ointment.SetActive(this.GetPresenter().DosageFormType == Domain.Enumerates.DosageFormType.Ointment);
            Powder.SetActive(this.GetPresenter().DosageFormType == Domain.Enumerates.DosageFormType.Powder);
            Syrup.SetActive(this.GetPresenter().DosageFormType == Domain.Enumerates.DosageFormType.Syrup);
            Tablet.SetActive(this.GetPresenter().DosageFormType == Domain.Enumerates.DosageFormType.Tablet);
        }
        
    }
}
