/*
 * Cooking stone that the player drags down onto the pie. After a guide voice it sums the absolute
 * vertical drag. Past 100 it runs one sequence that lowers it to y -150, swaps its image, waits
 * two seconds and calls End on the scene Container.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;
using Assemblies.Pavilion01.Common;


namespace Assemblies.Pavilion01.ApplePie01
{
	public class Stone : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public Stone (){
		}

		public override void Prepare(){
			base.Prepare ();


			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_put_cooking_stone");
			AddEventHandler(EventTriggerType.Drag, OnDrag);
		}

		private float dragCount = 0;

		private void OnDrag(PointerEventData eventData){
			if (dragCount < 0) {
				return;
			}
			dragCount += Mathf.Abs (eventData.delta.y);
			if (dragCount > 100f) {
				// The value -1 stops the guard from accepting drags again, so the sequence and End
				// run only once.
				dragCount = -1;
				sequence.InitOrLoad ("DoMove").MoveToYWithWait(this,-150f).Add(delegate {
					imageName = "tile_stone_02";
				}).Wait(2f).Add(delegate {
					Container.instance.End();
				}).Run();
			}
		}
	}

}
