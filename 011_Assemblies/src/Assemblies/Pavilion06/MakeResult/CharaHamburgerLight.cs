/*
 * Light image behind the burger that spins without end.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// ハンバーガーを照らしている光。
	/// </summary>
	public class CharaHamburgerLight : Image, IAssemblySprite {
		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			// Rotates linearly to 360 degrees over 4 s with a looping type, one full turn every 4
			// seconds.
			RotateToZ(360, 4f, easeType: EaseType.linear, loopType: LoopType.loop);
		}
	}
}
