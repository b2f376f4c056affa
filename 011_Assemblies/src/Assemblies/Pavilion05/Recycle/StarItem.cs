/*
 * One star in a row of timer stars. At prepare time its index shifts it right in 50-unit steps,
 * and Hide makes it invisible.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Recycle
{
    public class StarItem : Image, IAssemblySprite
    {
		public int index = -1;
		const float DURATION = 50f;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() => 
			{
				// An index of -1 means unset: nothing moves and the delegate returns false.
				if (index == -1)
				{
					return false;
				}

				// DURATION is used as spacing here, so index 3 adds 150 to x.
				position += new Vector2(DURATION * index, 0);

				return true; 
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Hide()
		{
			alpha = 0;
		}
	}
}
