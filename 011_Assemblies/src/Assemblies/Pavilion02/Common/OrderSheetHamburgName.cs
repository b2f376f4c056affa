/*
 * Order sheet text showing the current Hamburg model's name. The name is read once in a prepare
 * delegate, and nothing in this class updates the text afterwards.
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
	public class OrderSheetHamburgName : ZennoVik.Assemblies.Core.Text
	{
		public OrderSheetHamburgName()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					this.text = Hamburg.instance.name;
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
