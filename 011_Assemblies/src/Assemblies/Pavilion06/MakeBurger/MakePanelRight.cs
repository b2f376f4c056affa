/*
 * Right ingredient panel built from the item numbers in itemNoList. Prepare waits for both parent
 * and itemNoList. Perform slides the panel in by -800 and creates one enabled icon per item, and
 * Hide slides it out and destroys it after 1 s.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakePanelRight : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public MakeArea parent;

		public List<int> itemNoList;

		private List<MakeBurgerIcon> iconList = new List<MakeBurgerIcon>();

		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				if (parent == null || itemNoList == null)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			MoveByX(-800f, 1f, EaseType.easeOutBack);
			// Indices start at 2, so the eight items the left panel sends for Special (13–20) get
			// indices 2–9.
			int num = 2;
			foreach (int itemNo in itemNoList)
			{
				MakeBurgerIcon makeBurgerIcon = Instantiate<MakeBurgerIcon>();
				makeBurgerIcon.eventReceivable = true;
				makeBurgerIcon.parent = this;
				makeBurgerIcon.areaRoot = parent;
				makeBurgerIcon.itemNo = itemNo;
				makeBurgerIcon.index = num;
				iconList.Add(makeBurgerIcon);
				num++;
			}
		}

		public void Hide()
		{
			MoveByX(1000f, 0.5f, EaseType.easeInBack);
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
	}
}
