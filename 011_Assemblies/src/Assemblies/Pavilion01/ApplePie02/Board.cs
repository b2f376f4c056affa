/*
 * Board image for the second apple pie scene. It adds a prepare step that just returns true, takes
 * no input, and does nothing beyond the base entry.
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
	public class Board : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public Board (){}

		public override void Prepare(){
			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
		}
	}

}
