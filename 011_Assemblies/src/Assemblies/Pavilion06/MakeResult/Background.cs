/*
 * Plain background image for the result screen; its prepare step always succeeds and Perform adds
 * nothing beyond the base class.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// 背景。
	/// </summary>
	public class Background : Image, IAssemblySprite {
		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();
		}
	}
}
