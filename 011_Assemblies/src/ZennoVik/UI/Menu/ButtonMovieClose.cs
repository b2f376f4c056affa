/*
 * Close button for the movie web view. On pointer-up it restores the BGM volume, plays the back
 * sound and hides the WebView. It then destroys the container's movie background if one is set,
 * and finally destroys its own game object.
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
	public class ButtonMovieClose : Image, IAssemblySprite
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

		public void DidFingerUp(PointerEventData ev)
		{
			// Puts the BGM source back to full volume now that the movie is closed.
			ResourceLoader.instance.GetAudioSource("BGM", false).volume = 1.0f;
			ResourceLoader.instance.PlaySE("ZennoVikMenu/SE_button_back", true);
			WebView.instance.Hide(true);
			if (null != Container.instance.itemMovieBackground)
			{
				Destroy(Container.instance.itemMovieBackground.gameObject);
			}
			Destroy(gameObject);
		}

		#endregion
	}
}
