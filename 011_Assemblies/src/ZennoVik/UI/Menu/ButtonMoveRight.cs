/*
 * Arrow button that, on pointer-up, plays the move sound and asks the menu Container to move
 * right. The handler is added only after the base Perform finishes, so taps before that point are
 * not handled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class ButtonMoveRight : Image, IAssemblySprite
	{
		// ------------------------------
		//  Method
		// ------------------------------

		#region public

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(
				delegate
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerUp, DidFingerUp);
		}

		#endregion

		#region public

		public void DidFingerUp(PointerEventData e)
		{
			ResourceLoader.instance.PlaySE("ZennoVikMenu/SE_button_move", true);
			Container.instance.Move(Container.MoveDirection.Right);
		}

		#endregion
	}
}
