/*
 * An image the player can drag along both axes. After the base setup, Perform adds a pointer-up
 * handler and the Draggable component, and each release passes this sprite to
 * DidFingerUpDraggableSprite.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using Models.Pavilion01.Decoration;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
namespace Assemblies.Pavilion01.Decoration
{
	public class DraggableSprite : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public delegate void DraggableSpriteDelegate(DraggableSprite dragSprite);
		/// <summary>
		/// Set by the owner. OnPointerUp invokes it on every release, so it must be assigned before
		/// Perform adds the handler.
		/// </summary>
		public DraggableSpriteDelegate DidFingerUpDraggableSprite;

		public override void Prepare ()
		{
			// 基本のPrepare
			base.Prepare ();

			// OnPrepare
			onPrepareDelegateList.Add(() =>
			{


				return true;
			});
		}

		public override IEnumerator Perform () {
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());

			// PointerUp add event
			AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
			// draggable
			Draggable.AddComponentTo(this, Draggable.DragType.Both, true);
			
		}

		// ボタンを離した。
		protected void OnPointerUp(PointerEventData eventData) {
			this.DidFingerUpDraggableSprite(this);
		}

	}
}
