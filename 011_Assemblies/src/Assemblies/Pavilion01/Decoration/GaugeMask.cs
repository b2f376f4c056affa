/*
 * The gauge's level image, whose height UpdateGauge sets from a current and a maximum count. Its
 * Perform also creates the GaugeFront frame.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion01.Decoration
{
	public class GaugeMask : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		// 水位　これをどんどんサイズを小さくしていく
		public override void Prepare ()
		{
			// 基本のPrepare
			base.Prepare ();

			// OnPrepare
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		override public IEnumerator Perform()
		{
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());

			// 前面
			this.Instantiate<GaugeFront>();

		}

		// Maskの値を更新する
		public void UpdateGauge(int now, int max) {
			// Height is 1088 * (now + 1) / (max + 2), so for now between 0 and max it never
			// reaches 0 or the full 1088. With max 10, now 0 gives about 90.7 and now 10 gives
			// about 997.3. Width is kept, and imageSize gets the same value.
			size = new Vector2(this.size.x, 1088f * (now + 1) / (max + 2));
			imageSize = new Vector2(this.size.x, 1088f * (now + 1) / (max + 2));
		}
	}
}
