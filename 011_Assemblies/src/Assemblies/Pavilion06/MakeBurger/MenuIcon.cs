/*
 * One tappable burger on the menu. Prepare waits until burger and index are set, then picks the
 * icon image and the grid slot. A press logs the choice to both analytics services, passes the
 * burger to Container, plays the order sound, and raises the icon above the others while it moves
 * to the center and scales to 1.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using Firebase.Analytics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MenuIcon : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public Models.Pavilion06.MakeBurger.Burger burger = Models.Pavilion06.MakeBurger.Burger.Unknown;

		public int index = -1;

		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				if (index == -1 || burger == Models.Pavilion06.MakeBurger.Burger.Unknown)
				{
					return false;
				}
				// The image number is index + 1, so index 0 shows icon_menu_01.
				imageName = "icon_menu_{0:D2}".Sprintf(index + 1);
				// Grid of four columns 450 apart from x -675, with rows 495 apart from y 175. For
				// example, index 5 is column 1, row 1, which gives (-225, -320).
				position = new Vector2((float)(-675 + index % 4 * 450), (float)(175 - index / 4 * 495));
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:MakeBurger:{0}".Sprintf(burger.ToString()), 0);
			FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter("pavilion", "briberix"), new Parameter("screen", "makeburger"), new Parameter("item", burger.ToString()));
			Container.instance.SelectBurger(burger);
			ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_order");
			sortingOrder++;
			MoveTo(Vector2.zero, 0.5f, EaseType.easeOutSine);
			ScaleTo(Vector3.one, 0.5f, EaseType.linear);
		}
	}
}
