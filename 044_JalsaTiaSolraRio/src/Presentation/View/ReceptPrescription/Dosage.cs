/*
 * Prescription-scene element that stays active only when its inspector-set dosage type equals the
 * presenter's DosageType, so several variants can sit in the scene with only the matching one left
 * active.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Model;

namespace JalsaTia.SolraRio.Presentation.View.ReceptPrescription
{
	public class Dosage : UIBehaviour,
        IView
	{
		[SerializeField]DosageType dosageFormType;
		DosageType DosageType{ get{ return dosageFormType; } }

        protected override void Start()
		{
			base.Start();
			InitializeActivated();
		}

		void InitializeActivated()
		{
            gameObject.SetActive (this.GetPresenter().DosageType == DosageType);
		}

	}
}
