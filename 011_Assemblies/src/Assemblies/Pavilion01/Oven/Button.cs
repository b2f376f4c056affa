/*
 * Oven switch that pulses once shown to draw a tap. A press stops the pulse, switches to the
 * "button_on" image and asks the oven container to start baking.
 */
using Models.Pavilion01;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Oven
{
	public class Button : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public Button() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}
		
		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Two quick pulses up to 1.1 times size and back, 0.1 s each way, then a 2 s pause.
			sequence.InitOrLoad("Pump", true)
				.ScaleToWithWait(this, Vector3.one * 1.1f, 0.1f)
				.ScaleToWithWait(this, Vector3.one, 0.1f)
				.ScaleToWithWait(this, Vector3.one * 1.1f, 0.1f)
				.ScaleToWithWait(this, Vector3.one, 0.1f)
				.Wait(2.0f).Run();


			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		// ----
		
		private void OnPointerDown(PointerEventData eventData)
		{
			// Event reception is turned off before baking starts.
			eventReceivable = false;
			sequence.Load("Pump", false).StopImmediately();

			imageName = "button_on";

			Oven.Container.instance.BeginBake();
		}
	}
}
