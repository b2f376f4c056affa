/*
 * Plain sprite that Character uses as the first costume-change effect; it adds nothing to the base
 * setup, and Character's Effect sequence drives its scale and alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class CharacterEffect01 : Image, IAssemblySprite
	{

		// ------------------------------
		//  Method
		// ------------------------------

		#region public

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(
				delegate
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		#endregion
	}
}
