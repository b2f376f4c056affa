/*
 * Drives the patient in the sit-down scene: it starts off-screen left, walks in, and later walks
 * to the chosen chair and sits. Each of these steps is triggered by the container's sequences. A
 * PatientGhost created at perform handles the dragging, and this class only switches it on and
 * off.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using Models.Pavilion04;
using UnityEngine;

namespace Assemblies.Pavilion04.SitDown
{
	public class Patient : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		// 定義
		private ZennoVik.Behaviours.SpriteAnimation spriteAnimation;
		private PatientGhost patientGhost;

		// Implement IAssemblySprite
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				imageName = Models.Pavilion04.Patient.instance.imageNameOfWalk;
				// Places the sprite's centre half its own width beyond the left screen edge. For
				// example, a screen x of 1920 and a sprite width of 300 give x = -(960 + 150) =
				// -1110.
				position = new Vector2(-(Root.instance.screenDimension.x / 2 + rect.sizeDelta.x / 2), position.y);

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());

			// インスタンス化
			patientGhost = Instantiate<PatientGhost>();
			spriteAnimation = ZennoVik.Behaviours.SpriteAnimation.AddComponentTo(this, Models.Pavilion04.Patient.instance.imageNamePrefixOfWalk, 2, true);
		}

		public void Walk()
		{
			StartWalkingAnimation();
			// Moves right by the sprite width plus 150 over 2 seconds. Starting from the Prepare
			// position, this leaves the sprite's left side 150 units inside the screen's left
			// edge.
			MoveByX(rect.sizeDelta.x + 150, 2f);
		}

		private void StartWalkingAnimation()
		{
			spriteAnimation.StartAnimation();
			// The footstep sound runs in the named PlayWalkSE sequence so that
			// StopWalkingAnimation can find it and stop it.
			sequence
				.Init("PlayWalkSE", true)
				.PlaySE("Pavilion04/Common/SE_patient_walk")
				.Wait(0.5f)
				.Run();
		}

		public void StopWalkingAnimation()
		{
			if (sequence.Exists("PlayWalkSE"))
			{
				sequence.Load("PlayWalkSE").StopImmediately();
			}

			spriteAnimation.StopAnimation();
			imageName = Models.Pavilion04.Patient.instance.imageNameOfWalk;
		}

		public void ActivateDraggable()
		{
			// Activate
			patientGhost.Activate();
		}

		public void DeactivateDraggable()
		{
			// Deactivate
			patientGhost.Deactivate();
		}


		public void WalkNearbyChair()
		{
			sequence
				.Init("WalkPatientNearbyChair")
				.Add(() => {sortingOrder = 25 + 10 * Container.instance.correctChairIndex; StartWalkingAnimation();})
				.MoveToWithWait(this, GetTurnPosition(), 2, ZennoVik.Tweens.EaseType.linear)
				.MoveToXWithWait(this, 80, 1f, ZennoVik.Tweens.EaseType.linear)
				.Run();
		}

		public void SitDown()
		{
			ResourceLoader.instance.PlaySE(Container.RESOURCE_PREFIX + "SE_sit_down");
			imageName = Models.Pavilion04.Patient.instance.imageNameOfSitDown;
			position = new Vector2(position.x, position.y + 70);
		}

		private Vector3 GetTurnPosition()
		{
			switch(Container.instance.correctChairIndex)
			{
				case 0: return new Vector3(-200, 450, 0);
				case 1: return new Vector3(-200, 0, 0);
				case 2: return new Vector3(-200, -450, 0);
				default: return Vector3.zero;
			}
		}
	}
}
