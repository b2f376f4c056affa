/*
 * One stacked item of a Special burger. Its creator sets itemNo and stackingPoint, and the prepare
 * step turns them into a sprite name, scale and position.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// 乗せるアイテム。
	/// </summary>
	public class CharaHamburgerPut : Image, IAssemblySprite {
		public int itemNo = -1;
		public float stackingPoint = -1f;

		private enum Type {
			Bun,
			Elem
		}

		private Type type = Type.Elem;

		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				// Both fields start at -1, so this returns false until both have been assigned.
				if(itemNo == -1 || stackingPoint == -1f) return false;

				// Values of 1000 and above mark buns. For example, 1002 becomes Bun with itemNo 2,
				// half scale and "img_sp_bun02", while 5 stays Elem as "img_sp_elem05".
				if(itemNo >= 1000) {
					type = Type.Bun;
					itemNo %= 1000;
					scale /= 2f;
				}

				// Each stacking slot is 50 units high, so slot 0 gives y -50 and slot 3 gives y
				// 100, plus a random x shift between -25 and 25.
				position += new Vector2(Random.Range(-25f, 25f), -50f + (stackingPoint * 50f));

				imageName = ("img_sp_{0}{1:D2}").Sprintf(type.ToString().ToLower(), itemNo);

				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();
		}
	}
}
