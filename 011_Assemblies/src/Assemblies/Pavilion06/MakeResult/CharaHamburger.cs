/*
 * Image of the finished burger, used for every menu except Special and named from the selected
 * burger's numeric value.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// プレイヤーがつくったハンバーガー。
	/// </summary>
	public class CharaHamburger : Image, IAssemblySprite {
		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				// The enum value is formatted with two digits, so a value of 3 gives "burger_03".
				imageName = ("burger_{0:D2}").Sprintf((int)Models.Pavilion06.MakeBurger.instance.selected);
				// Burgers listed in PACKAGE_BOX_TYPE_BURGERS are moved to (0, -35).
				if(Models.Pavilion06.MakeBurger.PACKAGE_BOX_TYPE_BURGERS.Contains(Models.Pavilion06.MakeBurger.instance.selected)) {
					position = new UnityEngine.Vector2(0f, -35f);
				}
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();
		}
	}
}
