/*
 * Bowl-foreground hit area for the drop-and-mix step, reading and driving the shared
 * ProcessDropAndMix singleton. When the pointer enters while food is being dragged, the food is
 * dropped into the bowl. During the Mix process, dragging mixes, pressing hides the finger hint,
 * and releasing stops the sound effect and shows the hint again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Behaviours;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Prepare
{
	public class ProcessDropAndMixBowlForeground : Image, IAssemblySprite
	{
		private bool dragging = false;
		/// <summary>
		/// Set when a press arrives while already dragging, so the next release only clears this
		/// flag and leaves dragging set.
		/// </summary>
		private bool ignore = false;

		public override void Prepare ()
		{
			base.Prepare ();

			this.onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
			this.AddEventHandler(EventTriggerType.PointerUp, this.OnPointerUp);
			this.AddEventHandler(EventTriggerType.Drag, this.OnDrag);
			this.AddEventHandler(EventTriggerType.PointerEnter, this.OnPointerEnter);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			if (this.dragging)
			{
				this.ignore = true;
				return;
			}

			this.dragging = true;

			if (ProcessDropAndMix.instance.currentProcess == ProcessDropAndMix.Process.Mix) 
			{
				Container.instance.HideFingerSign();
			}
		}

		private void OnPointerEnter(PointerEventData eventData)
		{
			if (ProcessDropAndMix.instance.isDraggingFood)
			{
				ProcessDropAndMix.instance.DropFoodToBowl();
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (this.ignore)
			{
				this.ignore = false;
				return;
			}

			this.dragging = false;
			
			if (ProcessDropAndMix.instance.currentProcess == ProcessDropAndMix.Process.Mix) 
			{
				ResourceLoader.instance.StopSE();
				Container.instance.ShowFingerSign();
			}
		}

		public void OnDrag(PointerEventData eventData)
		{
			if (ProcessDropAndMix.instance.currentProcess == ProcessDropAndMix.Process.Mix) 
			{
				// Runs on every drag event, so mixing advances as the pointer moves rather than
				// once per gesture.
				ProcessDropAndMix.instance.MixBowlFood();
			}
		}
	}
}
