/*
 * Player image on the result screen, picked from the character chosen in the MakeBurger model,
 * with a closed-eye overlay added as a child in Perform.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// ハンバーガーをつくったプレイヤー。
	/// </summary>
	public class Chara : Image, IAssemblySprite {
		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				// Only Boy and Girl set imageName; any other value, such as Unkown, leaves
				// imageName unchanged.
				switch (Models.Pavilion06.MakeBurger.instance.chara) {
				case Models.Pavilion06.MakeBurger.Chara.Boy:
					imageName = "boy_07";
					break;
				case Models.Pavilion06.MakeBurger.Chara.Girl:
					imageName = "girl_07";
					break;
				}
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			Instantiate<CharaEyeClosed>();
		}
	}
}
