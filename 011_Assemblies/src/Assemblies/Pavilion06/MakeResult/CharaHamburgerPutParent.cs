/*
 * Builds a Special burger as a stack. Perform walks the model's burgerPutList in order, creates
 * one CharaHamburgerPut for each entry and gives each a stacking slot. Before items that need more
 * height, it leaves an extra empty slot.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;
using System.Collections.Generic;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// 特別メニュー乗せアイテム親。
	/// </summary>
	public class CharaHamburgerPutParent : Rect {
		/// <summary>
		/// Holds the items created so far, so the rules below can check the item just before the
		/// current one.
		/// </summary>
		private List<CharaHamburgerPut> putList = new List<CharaHamburgerPut>();

		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			// Holds the next free slot. Each item takes one slot, and each rule that matches adds
			// one more gap before it. The rules are independent, so one item can add more than one
			// gap. For example, three plain entries get slots 0, 1 and 2, but if the third is in
			// POSITION_DOUBLE_ITEMS_SPECIAL it gets slot 3.
			int stImgPos = 0;
			foreach(var item in Models.Pavilion06.MakeBurger.instance.burgerPutList) {
				CharaHamburgerPut put = Instantiate<CharaHamburgerPut>();
				put.itemNo = item;

				// おばけバーガー以降全ての乗せアイテムの位置を調整
				if(stImgPos > 1 && Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS_SPECIAL.Contains(item)) {
					stImgPos++;
				}

				// おばけバーガーで重し・つまようじも調整対象
				if(stImgPos == 1 && Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS_SPECIAL_AT_FIRST.Contains(item)) {
					stImgPos++;
				}

				// おばけバーガーで半分パン下と、重しの調整
				if(item == 1002 && Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS_SPECIAL.Contains(putList[putList.Count - 1].itemNo) && !(Models.Pavilion06.MakeBurger.POSITION_BUNS_UPPER_HALF_MOVE_ITEMS_SPECIAL.Contains(putList[putList.Count - 1].itemNo))) {
					stImgPos++;
				}

				// タルタルバーガーで半分パン下と、つまようじ下の調整
				if (item == 1002 && Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS_SPECIAL_AT_LAST.Contains(putList[putList.Count - 1].itemNo)) {
					stImgPos++;
				}

				// 照り焼きバーガーで半分パン下と、照り焼きチキンの調整
				if (item == 20 && putList[putList.Count - 1].itemNo == 19) {
					stImgPos++;
				}

				put.stackingPoint = stImgPos;

				stImgPos++;

				putList.Add(put);
			}
		}
	}
}
