/*
 * Shows this record entry only when its Inspector DosageType equals the one held by the
 * dosage-record presenter, and hides it otherwise.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;


namespace JalsaTia.SolraRio.Presentation.View.DosageRecord
{
    public class Dosage : UIBehaviour, IView
    {
        [SerializeField] private DosageType dosageType;


        private DosageType DosageType => dosageType;


        protected override void Start()
        {
            base.Start();
            
            InitializeActivate();
        }


        private void  InitializeActivate()
        {
            // Checked once at start; each entry hides itself unless it matches, so at most one
            // matching entry stays visible.
            gameObject.SetActive(this.GetPresenter().DosageType == DosageType);
        }
        
    }
}
