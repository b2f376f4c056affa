/*
 * Holds the sub logo, mirroring the main logo. It waits below the bottom edge and bounces up to
 * its laid-out Y over 1 s when Show is called.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion03.Title
{
	public class LogoSub : Image,IAssemblySprite
	{
		private Vector2 targetPosition;
		public LogoSub()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				targetPosition = position;
				// The negated sum puts the logo's top edge on the bottom screen edge. For example,
				// with a screen 1136 tall and a logo 120 tall, y = -(568 + 60) = -628.
				position = new Vector2(position.x,-(Root.instance.screenDimension.y / 2 + rect.sizeDelta.y / 2));
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
		#endregion

		public void Show()
		{
			MoveToY(targetPosition.y,1f,EaseType.easeOutBounce);
		}
	}
}
