/*
 * Title text of the order sheet, the first part OrderSheetFrame creates. Its only prepare delegate
 * returns true, and nothing in this class sets its text.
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
	public class OrderSheetTitle : ZennoVik.Assemblies.Core.Text
	{
		public OrderSheetTitle()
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
		}
	}
}
