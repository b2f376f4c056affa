/*
 * Places a toothbrush for the lower or upper teeth, fades it in and out, and keeps it beside a
 * given point as that point moves. The direction must be set before preparation, and Perform
 * creates the child image that Show and Move mirror. Move offsets the brush by half the image size
 * minus fixed margins, on the side away from the point's x, and flips the image to face it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion04.Brushing
{
	public class ToolToothBrush : Rect
	{
		public enum Direction
		{
			Unknown		= -1,

			Lower,
			Upper,
		}

		public Direction		direction
		{
			get
			{
				return	_direction;
			}

			set
			{
				if(_direction != value)
				{
					_direction	= value;
				}
			}
		}
		/// <summary>
		/// Starts as Unknown, which the first preparation delegate rejects, so the caller must
		/// choose Lower or Upper before preparation completes.
		/// </summary>
		private Direction		_direction = Direction.Unknown;

		private ToolToothBrushImage	image;

		public ToolToothBrush()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				AddCanvasGroup();

				if(direction == Direction.Unknown)
				{
					return	false;
				}

				return	true;
			});

			onPrepareDelegateList.Add(delegate()
			{
				if(uCanvasGroup == null)
				{
					return	false;
				}

				return	true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			image	= Instantiate<ToolToothBrushImage>();
		}

		public void Show()
		{
			// Lower turns the brush 180 degrees and sets it at (400, 400). Any other direction
			// keeps it upright at (400, -400) and mirrors the image.
			if(direction == Direction.Lower)
			{
				rotation	= new Vector3(0, 0, 180);
				position	= new Vector2(400, 400);
			}
			else
			{
				rotation	= Vector3.zero;
				position	= new Vector2(400, -400);

				image.scale	= new Vector3(-1, 1, 1);
			}

			FadeIn(0.5f, EaseType.easeInOutSine);
		}

		public void Hide()
		{
			FadeOut(0.5f, EaseType.easeInOutSine);
		}

		public void Move(Vector2 position)
		{
			// For an image 600 by 300, Lower, and point (-100, 50), the x is -100 + 300 - 200 = 0
			// and the y is 50 + 150 - 100 = 100.
			if(0 > position.x)
			{
				if(direction == Direction.Lower)
				{
					this.position	= new Vector2(position.x + image.rect.sizeDelta.x / 2 - 200, position.y + image.rect.sizeDelta.y / 2 - 100);

					image.scale		= Vector3.one;
				}
				else
				{
					this.position	= new Vector2(position.x + image.rect.sizeDelta.x / 2 - 200, position.y - image.rect.sizeDelta.y / 2 + 100);

					image.scale		= new Vector3(-1, 1, 1);
				}
			}
			else
			{
				// At x 0 or more, the brush shifts the other way, and the mirroring of each
				// direction is the reverse of the negative side.
				if(direction == Direction.Lower)
				{
					this.position	= new Vector2(position.x - image.rect.sizeDelta.x / 2 + 200, position.y + image.rect.sizeDelta.y / 2 - 100);

					image.scale		= new Vector3(-1, 1, 1);
				}
				else
				{
					this.position	= new Vector2(position.x - image.rect.sizeDelta.x / 2 + 200, position.y - image.rect.sizeDelta.y / 2 + 100);

					image.scale		= Vector3.one;
				}
			}
		}
	}
}
