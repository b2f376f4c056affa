/*
 * An image element with no behaviour of its own. Its prepare delegate always returns true, and
 * Perform only runs the base Perform coroutine to completion.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.Title
{
	public class TitleCloseMessage : Image, IAssemblySprite
	{
		//---------------- Prepare ---------------

		public TitleCloseMessage ()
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
