using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.SitDown
{
	public class PatientGhost : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		// Implement IAssemblySprite
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(() =>
			{
				imageName = Models.Pavilion04.Patient.instance.imageNameOfWalk;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());

			// ドラッグ操作系
			Draggable.AddComponentTo(this);

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
			AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
			AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
		}

		public void Activate()
		{
			// The ghost is shown half-transparent and takes events only after the container's
			// intro sequence calls Activate.
			alpha = 0.5f;
			eventReceivable = true;
		}

		public void Deactivate()
		{
			eventReceivable = false;
			alpha = 0;
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			Container.instance.dragged = true;
			Container.instance.HideFingerSign();
		}

		private void OnPointerUp(PointerEventData eventData)
		{
			// Pointer up and end of drag both clear the flag and bring the hint back.
			Container.instance.dragged = false;
			Container.instance.ShowFingerSign();
		}

		private void OnEndDrag(PointerEventData eventData)
		{
			Container.instance.dragged = false;
			Container.instance.ShowFingerSign();
		}
	}
}
