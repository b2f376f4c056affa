/*
 * A holder for the shaver image that fades in, follows a given point with its image mirrored by
 * the point's side, and fades out before destroying itself. Perform creates the image, and Move
 * reads the image's size, so Move must wait until Perform has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToolShaver : Rect
	{
		private ToolShaverImage image;
        public ToolShaver()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
				AddCanvasGroup();
                return true;
            });
			// The second step returns false while the canvas group added by the first one is
			// missing.
			onPrepareDelegateList.Add(() =>
			{
				if (uCanvasGroup == null) return false;
				return true;
			});
        }

		public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

			image = Instantiate<ToolShaverImage>();
        }
		
		public void Show()
		{
			FadeIn(0.5f);
		}

		public void Move(Vector2 position)
		{
			// Negative x keeps the image unflipped; zero or positive x mirrors it and mirrors the
			// offset. A 300×100 image at (-200, 0) goes to x = -200+150-1560 = -1610 and y =
			// 0-50+370 = 320; at (200, 0) it goes to x = 1610 and the same y.
			if (0 > position.x)
			{
				this.position = new Vector2(
					position.x + image.rect.sizeDelta.x / 2f - 1560,
					position.y - image.rect.sizeDelta.y / 2f + 370f);
				image.scale = Vector3.one;
			}
			else
			{
				this.position = new Vector2(
					position.x - image.rect.sizeDelta.x / 2f + 1560,
					position.y - image.rect.sizeDelta.y / 2f + 370f);
				image.scale = new Vector3(-1, 1, 1);
			}

        }

        public void Hide()
        {
            sequence.Init("HideShaverTool")
                .FadeOutWithWait(this
                    , 0.5f, EaseType.easeInOutSine, LoopType.none
                    )
                .Add(() =>
                    {
                        GameObject.Destroy(base.gameObject);
                    })
            .Run();
        }
	}
}
