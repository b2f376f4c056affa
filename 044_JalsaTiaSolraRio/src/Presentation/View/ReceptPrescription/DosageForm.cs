/*
 * Prescription-scene element that stays active only when its inspector-set dosage form equals the
 * presenter's DosageFormType; the others deactivate themselves at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Model;

namespace JalsaTia.SolraRio.Presentation.View.ReceptPrescription
{
	public class DosageForm : UIBehaviour,
        IView
	{
		[SerializeField]DosageFormType dosageFormType;
		DosageFormType DosageFormType{ get{ return dosageFormType; } }

        protected override void Start()
		{
			base.Start();
			InitializeActivated();
		}

		void InitializeActivated()
		{
            // Once SetActive(false) runs, nothing here reactivates the element.
            gameObject.SetActive (this.GetPresenter().DosageFormType == DosageFormType);
		}

	}
}
