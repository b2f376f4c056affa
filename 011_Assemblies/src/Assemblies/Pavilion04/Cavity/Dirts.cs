/*
 * Owns two debris images created in Perform with indices 0 and 1, and shows them together around
 * one point, each with its own random pattern.
 */
using UnityEngine;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;

namespace Assemblies.Pavilion04.Cavity
{
	// ゴミのサークル
	public class Dirts : ZennoVik.Assemblies.Core.Rect
	{ 
		private const int AMOUNT = 2;
		private const int PATTERN_AMOUNT = 2;

		Dirt[] dirts;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{ 
					// The canvas group is added and the array allocated here; the next check
					// reports not ready until uCanvasGroup exists.
					AddCanvasGroup();

					dirts = new Dirt[AMOUNT];

					return true;
				});

			onPrepareDelegateList.Add(() => { 
				if (uCanvasGroup == null) {
					return false;
				}

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Indices match the image names and the second index of Dirt's offset table; Show
			// relies on this loop having run.
			for (var i = 0; i < dirts.Length; ++i) {
				dirts [i] = Instantiate<Dirt> ();
				dirts [i].index = i;
			}
		}

		public void Show(UnityEngine.Vector2 position)
		{
			for (var i = 0; i < dirts.Length; ++i) {
				// Random.Range(0, 2) gives 0 or 1, one of the two rows of Dirt's offset table,
				// chosen separately for each image.
				dirts [i].Show (position, Random.Range(0, PATTERN_AMOUNT));
			}
		}
	}
}
