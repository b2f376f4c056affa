using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// The cloth the child rubs over the closed machine; each drag step counts as wiping.
	/// </summary>
	public class ImgDustCloth : Image, IAssemblySprite
	{
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			ZennoVik.Behaviours.Draggable.AddComponentTo(this, ZennoVik.Behaviours.Draggable.DragType.Both);
			AddEventHandler(EventTriggerType.Drag, (eventData) =>
			{
				Container.instance.GetComponentInChildren<VendingMachine>().DoCleaning();
			});
		}
	}
}
