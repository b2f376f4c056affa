/*
 * The plain image behind the voice record screen. Preparation adds a delegate that always returns
 * true, and Perform only waits for the base Perform coroutine, so nothing else is set up or
 * handled here.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities.AssetBundle;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class Background : Image, IAssemblySprite
	{
		//---------------- Prepare ---------------
		
		public Background ()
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
