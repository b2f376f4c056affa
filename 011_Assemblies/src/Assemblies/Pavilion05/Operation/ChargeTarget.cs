/*
 * Shows an image tied to an InsertionSlot that pulses up to 1.25 scale and back once it is
 * performed. Preparation stays unready until parentSlot has been assigned.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// Chargeのクラス.
	/// </summary>
	public class ChargeTarget : Image, IAssemblySprite
	{
		/// <summary>
		/// 元スロット
		/// </summary>
		public InsertionSlot parentSlot;

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// A null parentSlot makes the delegate report not ready, so the creator must set
				// parentSlot before preparation completes.
				if (parentSlot == null)
				{
					return false;
				}

				return true;
			});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.Drag, (eventData) =>
			{
				return;
			});

			// Each 1 s scale tween is followed by a 1.05 s wait, so it finishes before the next
			// step starts.
			sequence.InitOrLoad("Init", true).Add(() =>
			{
				ScaleTo(Vector3.one * 1.25f, 1);
			}).Wait(1.05f).Add(() =>
			{
				ScaleTo(Vector3.one, 1);
			}).Wait(1.05f).Run();
		}
	}
}
