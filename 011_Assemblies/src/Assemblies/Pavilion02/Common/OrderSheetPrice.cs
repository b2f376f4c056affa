/*
 * Order sheet price text. In prepare it formats the current Hamburg price with a yen sign, so a
 * price of 500 reads "¥500". Nothing in this class updates the text afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using ZennoVik;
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
	public class OrderSheetPrice : ZennoVik.Assemblies.Core.Text
	{
		public OrderSheetPrice()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					this.text = "¥{0}".Sprintf(Hamburg.instance.price.ToString());
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
