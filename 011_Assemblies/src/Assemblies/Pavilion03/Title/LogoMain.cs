/*
 * Holds the main title logo. It starts above the top edge of the screen and bounces down onto its
 * laid-out position. Prepare saves the layout position and moves the logo offscreen. Show tweens
 * only Y back over 1 s.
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
	public class LogoMain : Image,IAssemblySprite
	{
		private Vector2 targetPosition;
		public LogoMain()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				targetPosition = position;
				// Half the screen height plus half the logo height puts the logo's bottom edge on
				// the top edge. For example, with a screen 1136 tall and a logo 200 tall, y = 568
				// + 100 = 668.
				position = new Vector2(position.x,Root.instance.screenDimension.y / 2 + rect.sizeDelta.y / 2);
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
