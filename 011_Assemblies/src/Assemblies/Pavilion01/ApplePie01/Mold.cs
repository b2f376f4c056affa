/*
 * Pastry mold that the player drags to cut the dough. After its entry it plays a guide voice and
 * listens for drags. Once the summed vertical drag passes 100, it runs one sequence: it lowers
 * itself, tells the scene Container to cut, fades to half alpha, lifts itself and destroys its
 * game object.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;
using Assemblies.Pavilion01.Common;


namespace Assemblies.Pavilion01.ApplePie01
{

	public class Mold : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public Mold (){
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
			ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_cut_pastry");
			AddEventHandler(EventTriggerType.Drag, OnDrag);

		}

		private float dragCount = 0;

		private void OnDrag(PointerEventData eventData){
			if (dragCount < 0) {
				return;
			}
			dragCount += Mathf.Abs (eventData.delta.y);
			if (dragCount > 100f) {
				// The value -1 marks the cut as done. The guard above then ignores every later
				// drag event, so the sequence starts only once.
				dragCount = -1;
				sequence.InitOrLoad ("DoMove").PlaySE("Pavilion01/Processing/SE_put_cream").MoveToYWithWait(this,-100f).Add(delegate {
					Container.instance.DoCut();
				}).Wait(0.5f).PlaySE("Pavilion01/Processing/SE_fadeinout").AlphaTo(this, 0.5f,1f).MoveToYWithWait(this, 200).Add(delegate {
					UnityEngine.Object.Destroy(gameObject);
				}).Run();
			}
		}
	}

}
