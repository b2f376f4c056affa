/*
 * A tappable image that grows to 1.2 times its size over 0.1 seconds on each press and passes
 * itself to DidPushNGButton. The handler is added only in Perform, and nothing here scales the
 * button back.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Decoration
{
	public class NGButton : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		// delegates
		public delegate void NGButtonDelegate(NGButton button);
		/// <summary>
		/// The owner must set this before the first press, because OnPointerDown calls it directly.
		/// </summary>
		public NGButtonDelegate DidPushNGButton;

		// Prepare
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

			// PointerDown add event
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		// ボタンが押された。
		private void OnPointerDown(PointerEventData eventData) {
			ScaleTo(Vector3.one * 1.2f, 0.1f, EaseType.easeInOutSine, LoopType.none);
			this.DidPushNGButton(this);
		}



	}
}
