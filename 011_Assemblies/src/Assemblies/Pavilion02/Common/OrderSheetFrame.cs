/*
 * Frame image of the order sheet. After the base performance it creates the title, price,
 * hamburger name, amount and hamburger picture in that order. All five parts therefore exist once
 * the frame has performed.
 */
using UnityEngine;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Models.Pavilion02;
using System.Collections;

namespace Assemblies.Pavilion02.Common
{
	public class OrderSheetFrame : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public OrderSheetFrame()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());

			this.Instantiate<OrderSheetTitle>();
			this.Instantiate<OrderSheetPrice>();
			this.Instantiate<OrderSheetHamburgName>();
			this.Instantiate<OrderSheetAmount>();
			this.Instantiate<OrderSheetHamburg>();
		}
	}
}
