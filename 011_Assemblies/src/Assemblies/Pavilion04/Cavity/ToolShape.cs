/*
 * A holder for the shaping tool image that fades in, follows a given point with its image mirrored
 * by the point's side, and fades out before destroying itself. Perform creates the image, and Move
 * reads the image's size, so Move must not run before Perform has finished.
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
	public class ToolShape : Rect
	{
		private ToolShapeImage image;
		public ToolShape()
		{
		}
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// The second step returns false while the canvas group added here is still
				// missing.
				AddCanvasGroup();
				return true;
			});
			onPrepareDelegateList.Add(() =>
			{
				if (uCanvasGroup == null) return false;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			image = Instantiate<ToolShapeImage>();
		}

		public void Show()
		{
			FadeIn(0.5f);
		}
		public void Move(Vector2 position)
		{
			// Negative x keeps the image unflipped; any other x mirrors it with x scale -1 and
			// mirrors the horizontal offset. The y formula is the same in both branches. With a
			// 200×100 image, x=-400 gives -400+100-1500=-1800, x=400 gives 1800, and y=0 gives
			// 0-50+350=300.
			if (0 > position.x)
			{
				this.position = new Vector2(
					position.x + image.rect.sizeDelta.x / 2f - 1500f,
					position.y - image.rect.sizeDelta.y / 2f + 350f);
				image.scale = Vector3.one;
			}
			else
			{
				this.position = new Vector2(
					position.x - image.rect.sizeDelta.x / 2f + 1500f,
					position.y - image.rect.sizeDelta.y / 2f + 350f);
				image.scale = new Vector3(-1, 1, 1);
			}

		}

		public void Hide()
		{
			sequence.Init("HideShapeTool")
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
