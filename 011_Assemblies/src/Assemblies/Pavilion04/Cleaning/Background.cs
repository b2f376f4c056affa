/*
 * The cleaning scene's background image. GetMoveY gives how far its height exceeds the screen
 * height, less 150, and Move tweens it vertically by a given amount over two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;

namespace Assemblies.Pavilion04.Cleaning
{
	public class Background : Image, IAssemblyRawImage
	{
		public Background()
		{
		}
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => { return true; });
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

        public float GetMoveY()
        {
            // A 2400-tall image on a 1536-tall screen gives 2400-1536-150 = 714. The result is
            // negative when the image is shorter than the screen height plus 150.
            return rect.sizeDelta.y - Root.instance.screenDimension.y - 150;
        }

        public void Move(float moveY)
        {
            MoveByY(moveY, 2f, EaseType.easeInOutSine, LoopType.none);
        }
	}
}
