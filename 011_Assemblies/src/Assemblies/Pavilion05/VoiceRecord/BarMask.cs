/*
 * The mask that holds a progress bar. It has no logic of its own: BarRec and BarPlay set its width
 * directly through their parent field.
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
	public class BarMask : Image, IAssemblySprite
	{
		//---------------- Prepare ---------------
		
		public BarMask ()
		{
		}
		
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (delegate () {
				return true;
			});
		}

		//---------------- Perform ---------------

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}
	}
}
