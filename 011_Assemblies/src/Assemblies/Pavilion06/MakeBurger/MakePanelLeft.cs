/*
 * Left ingredient panel that hands out the burger's ingredients stage by stage. UpdateProcess
 * rebuilds the icons for the current stage from the shared MakeBurger model, and ActivateNext
 * steps a cursor through them. When the cursor passes the last icon, ActivateNext loads the next
 * stage, or calls parent.EndMake when no stage is left. Perform slides the panel in, builds the
 * first stage and sets the cursor on its first icon; GameStart turns the icons on.
 */
using ZennoVik;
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
	public class MakePanelLeft : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public MakeArea parent;

		private List<MakeBurgerIcon> iconList = new List<MakeBurgerIcon>();

		/// <summary>
		/// Cursor into iconList, where -1 means no icon is active. iconNowCorrect reads the icon at
		/// this position, so it needs the cursor to be 0 or more.
		/// </summary>
		private int _iconNowActivate = -1;

		/// <summary>
		/// Stage counter. Starting at -1 makes the first UpdateProcess call produce stage 0.
		/// </summary>
		private int processProgress = -1;

		public int iconNowCorrect => iconList[_iconNowActivate].index;

		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				if (parent == null)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			MoveByX(800f, 1f, EaseType.easeOutBack);
			UpdateProcess();
			ActivateNext();
		}

		private bool UpdateProcess()
		{
			// Each call moves to the next stage and destroys the previous stage's icons before
			// building new ones.
			processProgress++;
			foreach (MakeBurgerIcon icon2 in iconList)
			{
				UnityEngine.Object.Destroy(icon2.gameObject);
			}
			iconList.Clear();
			switch (Models.Pavilion06.MakeBurger.instance.nowProcess)
			{
			case Models.Pavilion06.MakeBurger.Process.SelectItems:
				switch (Models.Pavilion06.MakeBurger.instance.selected)
				{
				case Models.Pavilion06.MakeBurger.Burger.Special:
				{
					// Special burger: twelve icons for items 1–12 with indices 0–11 go on this
					// panel, and items 13–20 go to a right panel. This branch always returns true.
					for (int k = 1; k <= 12; k++)
					{
						MakeBurgerIcon makeBurgerIcon2 = Instantiate<MakeBurgerIcon>();
						makeBurgerIcon2.eventReceivable = true;
						makeBurgerIcon2.parent = this;
						makeBurgerIcon2.areaRoot = parent;
						makeBurgerIcon2.itemNo = k;
						makeBurgerIcon2.index = k - 1;
						iconList.Add(makeBurgerIcon2);
					}
					List<int> list2 = new List<int>();
					for (int l = 13; l <= 20; l++)
					{
						list2.Add(l);
					}
					parent.CreateRightPanel(list2);
					if (processProgress == 0)
					{
						parent.DoPut(1004, false);
					}
					break;
				}
				default:
				{
					// When the counter reaches the stage count (3 stages end after stages 0, 1 and
					// 2), the panel hides and returns false, which leads ActivateNext to call
					// EndMake.
					if (processProgress == Models.Pavilion06.MakeBurger.BURGER_ITEM_LIST[Models.Pavilion06.MakeBurger.instance.selected].Count)
					{
						Hide();
						return false;
					}
					// Deals a shuffled list of slots 0..n-1, one per item, so icons land in random
					// places: with 3 items the slots could come out 2, 0, 1.
					List<int> list = new List<int>();
					for (int i = 0; i < Models.Pavilion06.MakeBurger.BURGER_ITEM_LIST[Models.Pavilion06.MakeBurger.instance.selected][processProgress].Count; i++)
					{
						list.Add(i);
					}
					list.Shuffle();
					foreach (int item in Models.Pavilion06.MakeBurger.BURGER_ITEM_LIST[Models.Pavilion06.MakeBurger.instance.selected][processProgress])
					{
						MakeBurgerIcon makeBurgerIcon = Instantiate<MakeBurgerIcon>();
						// Icons of the first stage stay inactive until GameStart scales them and
						// enables input; later stages are enabled at once.
						if (processProgress != 0)
						{
							makeBurgerIcon.eventReceivable = true;
							makeBurgerIcon.Scaling();
						}
						makeBurgerIcon.parent = this;
						makeBurgerIcon.areaRoot = parent;
						makeBurgerIcon.itemNo = item;
						makeBurgerIcon.index = list[0];
						iconList.Add(makeBurgerIcon);
						list.RemoveAt(0);
					}
					break;
				}
				}
				break;
			}
			return true;
		}

		public void GameStart()
		{
			foreach (MakeBurgerIcon icon in iconList)
			{
				icon.Scaling();
				icon.eventReceivable = true;
			}
		}

		public void ActivateNext()
		{
			_iconNowActivate++;
			// After the last icon the cursor goes back to -1, and the recursive call makes the
			// next stage's first icon active.
			if (_iconNowActivate == iconList.Count)
			{
				_iconNowActivate = -1;
				if (UpdateProcess())
				{
					ActivateNext();
				}
				else
				{
					parent.EndMake();
				}
			}
		}

		public void Hide()
		{
			MoveByX(-1000f, 0.5f, EaseType.easeInBack);
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
	}
}
