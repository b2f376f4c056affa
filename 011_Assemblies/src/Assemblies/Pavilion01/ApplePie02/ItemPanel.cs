/*
 * Decoration panel that plays the apple guide voice, creates the Item and slides in to x 200 over
 * half a second. Remove slides it out to x -1000 and destroys it after the same 0.5 seconds.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine;
using Assemblies.Pavilion01.Common;


namespace Assemblies.Pavilion01.ApplePie02
{
	public class ItemPanel : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public ItemPanel (){}

		public override void Prepare(){
			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_order_apple");
			Instantiate<Item>();
			MoveToX (200, 0.5f, EaseType.easeOutSine, LoopType.none);
		}

		public void Remove(){
			MoveToX (-1000, 0.5f, EaseType.easeOutSine, LoopType.none);
			// The delay matches the slide time, so the panel finishes leaving before it is
			// destroyed.
			Destroy (gameObject, 0.5f);
		}
	}

}
