/*
 * Shows this record entry only when its Inspector DosageFormType equals the presenter's form type,
 * so the record displays the form that was chosen.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;


namespace JalsaTia.SolraRio.Presentation.View.DosageRecord
{
    public class DosageForm : UIBehaviour, IView
    {
        [SerializeField] private DosageFormType dosageFormType;


        private DosageFormType DosageFormType => dosageFormType;


        protected override void Start()
        {
            base.Start();

            InitializeActivated();
        }


        private void InitializeActivated()
        {
            // This runs once in Start, so later changes to the presenter's form type do not affect
            // visibility.
            gameObject.SetActive(this.GetPresenter().DosageFormType == DosageFormType);
        }
        
    }
}
