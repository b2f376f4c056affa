/*
 * Shows the patient's hand with the registration card, placed from the patient model. Show plays
 * the card sound and makes the hand fully visible at once; Hide makes it invisible without
 * removing it.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;

namespace Assemblies.Pavilion04.Reception
{
	public class PatientHand : Image, IAssemblySprite
	{
		public PatientHand() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				imageName = Models.Pavilion04.Patient.instance.imageNameOfHand;
				position = Models.Pavilion04.Patient.instance.positionOfHand;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Show()
		{
			ResourceLoader.instance.PlaySE("Pavilion04/Reception/SE_registration_card");
			alpha = 1.0f;
		}

		public void Hide()
		{
			alpha = 0.0f;
		}
	}
}
