/*
 * Closed-eye overlay for the player image. It picks its sprite with the same Boy/Girl switch as
 * Chara and blinks by changing its alpha in a timed sequence.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using System.Collections;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// ハンバーガーをつくったプレイヤー（目を閉じている）。
	/// </summary>
	public class CharaEyeClosed : Image, IAssemblySprite {
		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				switch (Models.Pavilion06.MakeBurger.instance.chara) {
				case Models.Pavilion06.MakeBurger.Chara.Boy:
					imageName = "boy_07_closeeye";
					break;
				case Models.Pavilion06.MakeBurger.Chara.Girl:
					imageName = "girl_07_closeeye";
					break;
				}

				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			// One pass of the sequence waits 3 s, fades alpha to 1 over 0.1 s, holds for 0.5 s and
			// fades back to 0 over 0.1 s, about 3.7 s in all.
			sequence.InitOrLoad("EyeClose", true)
				.Wait(3.0f)
				.AlphaToWithWait(this, 1.0f, 0.1f)
				.Wait(0.5f)
				.AlphaToWithWait(this, 0.0f, 0.1f)
				.Run();
		}
	}
}
