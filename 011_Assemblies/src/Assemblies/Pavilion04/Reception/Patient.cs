/*
 * Draws the visiting patient, taking its sheet, frames, position and voice from the shared patient
 * model. In the Payment process, Prepare places the patient straight at the end state of Visit:
 * the visit position, sorting order 40 and full scale. Otherwise Visit walks it there with a frame
 * animation and footsteps, and LetsGo swaps to the leaving pose and hops it off to the left.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion04;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Reception
{
	public class Patient : Image, IAssemblySprite
	{
		private SpriteAnimation spriteAnimation;

		public Patient() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				spriteSheetName = Models.Pavilion04.Patient.instance.spriteSheetNameOfVisit;
				imageName = Models.Pavilion04.Patient.instance.imageNameOfVisit;
				if (GameData.instance.currentProcess == GameData.Process.Payment)
				{
					sortingOrder = 40;
					rect.localPosition = Models.Pavilion04.Patient.instance.visitPosition;
					scale = Vector3.one;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// Visit starts and stops this animation, so Visit must not run before Perform.
			spriteAnimation = SpriteAnimation.AddComponentTo(this, Models.Pavilion04.Patient.instance.imageNamePrefixOfVisit, 2, true, false);
		}

		public void PlayVoicePlease()
		{
			// For a typeLowerString of x, the clip is Pavilion04/Reception/VO_please_x.
			ResourceLoader.instance.PlayVoice("Pavilion04/Reception/" + "VO_please_{0}".Sprintf(Models.Pavilion04.Patient.instance.typeLowerString));
		}
		
		public void Visit()
		{
			sequence
				.Init("VisitPatient", false)
				.AddWithWait(delegate ()
				{
					sortingOrder = 40;
					spriteAnimation.StartAnimation();
					return 0.5f;
				})
				.Add(delegate ()
				{
					// The footsteps run in their own named sequence, so the walk does not wait on
					// them.
					sequence
						.Init("PlayWalkSE", true, 7)
						.PlaySE(Root.COMMON_RESOURCE_PREFIX + "SE_patient_walk")
						.Wait(0.5f)
						.Run();
				})
				.MoveTo(this, Models.Pavilion04.Patient.instance.visitPosition, 3.0f, EaseType.easeOutSine)
				.ScaleToWithWait(this, Vector3.one, 3.0f, EaseType.linear)
				.Add(delegate ()
				{
					// MoveTo is not waited on, so it runs alongside the 3-second scale, and the
					// animation stops once both are done.
					spriteAnimation.StopAnimation();
				})
				.Run();
		}

		public void LetsGo()
		{
			spriteSheetName = Models.Pavilion04.Patient.instance.spriteSheetNameOfLetsGo;
			imageName = Models.Pavilion04.Patient.instance.imageNameOfLetsGo;
			sequence.Init("LetsGoParent").MoveByWithWait(this, new Vector3(-100, 40, 1), 0.4f, EaseType.linear).MoveByWithWait(this, new Vector3(-100, -40, 1), 0.4f, EaseType.linear).Run();
		}
	}
}
