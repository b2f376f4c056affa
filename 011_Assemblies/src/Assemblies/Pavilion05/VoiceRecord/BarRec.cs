/*
 * A recording progress bar. As soon as it performs, it tweens its parent mask's width linearly
 * over Root.RECORD_TIME. It does not check whether recording has actually started.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class BarRec : Image, IAssemblySprite
	{
		public BarMask parent;
		
		//---------------- Prepare ---------------

		public BarRec ()
		{
		}
	
		public override void Prepare ()
		{
			base.Prepare ();
		
			onPrepareDelegateList.Add (delegate () {
				// Returns false while parent is unset, because the tween callback writes to
				// parent.rect.
				if (parent == null) {
					return false;
				}
			
				return true;
			});
		}
	
		//---------------- Perform ---------------
	
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
			
			// Fills the mask over the recording time, for example 2.5 s of 5 gives half the bar width.
			Tween (
				Root.RECORD_TIME, 
				delegate(float value) {
					parent.rect.sizeDelta = new Vector2 (rect.sizeDelta.x * value, rect.sizeDelta.y);
				}, 
				false, 
				EaseType.linear, 
				LoopType.none
			);
		}
	}
}
