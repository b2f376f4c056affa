/*
 * A holder for the swab image that follows the pointer while brushing. Move offsets it toward the
 * screen centre and mirrors it: above the point for the upper row, below it for the lower row.
 * direction must be set before prepare completes, and the container switches it to Lower before
 * the second row.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.PlaqueCheck
{
    public class ToolCottonSwab : ZennoVik.Assemblies.Core.Rect
    {
        public enum Direction : int
        {
            Unknown = -1,
            Lower,
            Upper,
        }

        private Direction _direction = Direction.Unknown;
        public Direction direction 
        { 
            get
            {
                return _direction;
            }
            set
            {
                if (_direction != value)
                {
                    _direction = value;
                }
            }
        }

        private ToolCottonSwabImage image;

        public override void Prepare()
        {
            base.Prepare();

            // Returns false while direction is Unknown. The second delegate then waits until the
            // canvas group added here exists.
            onPrepareDelegateList.Add(() =>
            {
                AddCanvasGroup();
                if (direction == Direction.Unknown)
                {
                    return false;
                }
                return true;
            });

            onPrepareDelegateList.Add(() =>
            {
                if (uCanvasGroup == null)
                {
                    return false;
                }
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();

            image = Instantiate<ToolCottonSwabImage>();
        }

        public void Show()
        {
			switch (direction)
			{
				case ToolCottonSwab.Direction.Lower:
                    // The lower row starts mirrored and shifted to x = 100; the upper row keeps
                    // its prepared position.
                    image.scale = new Vector3(-1, 1);
					position = new Vector2(100, 0);
					break;
				default:
					break;
			}
			FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
        }

        public void Hide()
        {
            FadeOut(0.5f, EaseType.easeInOutSine, LoopType.none);
        }

        public void Move(Vector2 position)
        {
            // Offsets by half the image size less 50 toward the screen centre. For example, width
            // 400 and pointer x -300 give -300 + 200 - 50 = -150. The vertical offset goes up for
            // Upper and down for Lower, and the scale flip matches each side.
            if (position.x < 0)
            {
				if (direction == Direction.Upper)
				{
					this.position = new Vector2(position.x + image.rect.sizeDelta.x / 2 - 50, position.y + image.rect.sizeDelta.y / 2 - 50);
					image.scale = Vector3.one;
				}
				else
				{
					this.position = new Vector2(position.x + image.rect.sizeDelta.x / 2 - 50, position.y - image.rect.sizeDelta.y / 2 + 50);
					image.scale = new Vector3(-1, 1);
				}
            }
            else
            {
				if (direction == Direction.Upper)
				{
					this.position = new Vector2(position.x - image.rect.sizeDelta.x / 2 + 50, position.y + image.rect.sizeDelta.y / 2 - 50);
					image.scale = new Vector3(-1, 1);
				}
				else
				{
					this.position = new Vector2(position.x - image.rect.sizeDelta.x / 2 + 50, position.y - image.rect.sizeDelta.y / 2 + 50);
					image.scale = Vector3.one;
				}
            }
        }
    }
}
