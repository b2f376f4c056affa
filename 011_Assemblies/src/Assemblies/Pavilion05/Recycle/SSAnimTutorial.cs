/*
 * Runs the inherited animation setup unchanged; its one prepare delegate always returns true, and
 * Perform just waits for the base Perform.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Recycle
{
	public class SSAnimTutorial : Anime
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add
			(
				()=>
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
