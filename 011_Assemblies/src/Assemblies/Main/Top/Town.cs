/*
 * A town image placed by index, which Container sets after Instantiate; until then the prepare
 * delegate returns false. Once index is set, the position comes from the model's
 * TOWN_POSITION_LIST and the sprite name comes from the index counted from one.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.Top
{
	public class Town : Image, IAssemblySprite
	{
		#region Exposed variables

		/// <summary>
		/// -1 marks "not set yet" and must be replaced by a valid list index.
		/// </summary>
		public int index = -1;

		#endregion

		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				if (index == -1) {
					return false;
				}
				position = Models.Main.Top.TOWN_POSITION_LIST[index];
				// The name is padded to two digits: index 0 gives "town_01" and index 11 gives
				// "town_12".
				imageName = "town_{0:D2}".Sprintf(index + 1);
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		#endregion
	}
}
