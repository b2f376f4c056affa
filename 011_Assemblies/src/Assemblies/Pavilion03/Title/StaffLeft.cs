/*
 * Holds the left staff image. Prepare parks it past the left screen edge. Show slides it back to
 * its laid-out X over 0.5 s with a quad ease-out. Y never changes.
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
	public class StaffLeft : Image,IAssemblySprite
	{
		private Vector2 targetPosition;

		public StaffLeft()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				targetPosition = position;
				// The negated sum puts the image's right edge on the left screen edge. For
				// example, with a screen 640 wide and an image 100 wide, x = -(320 + 50) = -370.
				position = new Vector2(-(Root.instance.screenDimension.x / 2 + rect.sizeDelta.x / 2),position.y);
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
			MoveToX(targetPosition.x,0.5f,EaseType.easeOutQuad);
		}
	}
}
