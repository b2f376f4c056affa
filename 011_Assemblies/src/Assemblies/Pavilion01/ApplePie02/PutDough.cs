/*
 * Dough piece that the player drags down to place it on the sponge. After a guide voice it sums
 * the absolute vertical drag. Past 100 it plays a sound and moves down to y -100. It then calls
 * DoPutDough on the Container and destroys itself.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Assemblies.Pavilion01.Common;


namespace Assemblies.Pavilion01.ApplePie02
{
	public class PutDough : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public PutDough (){}

		public override void Prepare(){
			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_put_sponge");
			AddEventHandler(EventTriggerType.Drag, OnDrag);
		}

		private float dragCount = 0;

		private void OnDrag(PointerEventData eventData){
			if (dragCount < 0) {
				return;
			}
			dragCount += Mathf.Abs (eventData.delta.y);
			if (dragCount > 100f) {
				// The value -1 blocks later drags, so DoPutDough is reached only once.
				dragCount = -1;
				ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_put_fruits");
				sequence.InitOrLoad ("DoMove").MoveToYWithWait(this,-100f).Add(delegate {
					Container.instance.DoPutDough();

					Destroy(gameObject, 0.1f);
				}).Run();
			}
		}
	}

}
