/*
 * Back button on the menu. Once performed, it listens for pointer-up, plays a back sound and
 * closes the menu. If Container.instance has an onCloseMenu callback, that callback decides how
 * closing happens; otherwise the current root hides the Container directly.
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
	public class ButtonBack : Image, IAssemblySprite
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
			ResourceLoader.instance.PlaySE("ZennoVikMenu/SE_button_back", true);
			if (Container.instance.onCloseMenu != null)
			{
				Container.instance.onCloseMenu();
			}
			else
			{
				Root.currentRoot.HideContainer<Container>();
			}
		}

		#endregion
	}
}
