/*
 * Places the fluorine tool over a touch point on the upper or lower teeth, using a
 * ToolFluorineImage child created in Perform. direction must be set before Prepare reports ready.
 * Show, Move and Hide work as in ToolExcavator, but Move uses offsets of 170 and 200, and there is
 * no shake.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion04.Cleaning
{
    public class ToolFluorine : Rect
    {
        public enum Direction
        {
            /// <summary>
            /// Unknown is the unset default, and it keeps Prepare from reporting ready.
            /// </summary>
            Unknown = -1,
            Lower = 0,
            Upper = 1,
        }

        private ToolFluorineImage image;

        private Direction _direction = Direction.Unknown;

        public Direction direction
        {
            get
            {
                return this._direction;
            }
            set
            {
                if (this._direction != value)
                {
                    this._direction = value;
                }
            }
        }

        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                // A canvas group is added every time this delegate runs. The following delegate
                // waits until uCanvasGroup exists.
                this.AddCanvasGroup();
                if (this.direction == Direction.Unknown)
                {
                    return false;
                }
                return true;
            });
            this.onPrepareDelegateList.Add(delegate ()
            {
                if (this.uCanvasGroup == null)
                {
                    return false;
                }
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());

            this.image = this.Instantiate<ToolFluorineImage>();
        }

        public void Show()
        {
            if (this.direction == Direction.Lower)
            {
                // The 180-degree turn of Lower already flips it, so only Upper mirrors its image
                // here.
                this.rotation = new Vector3(0.0f, 0.0f, 180.0f);
                this.position = new Vector2(400.0f, 400.0f);
            }
            else
            {
                this.rotation = Vector3.zero;
                this.position = new Vector2(400.0f, -400.0f);
                this.image.scale = new Vector3(-1.0f, 1.0f, 1.0f);
            }
            this.FadeIn(0.5f, EaseType.easeInOutSine);
        }
        public void Hide()
        {
            this.FadeOut(0.5f, EaseType.easeInOutSine);
        }
        public void Move(Vector2 position)
        {
            // x shifts half the image width minus 170 toward x = 0. y shifts half the height minus
            // 200, upward for Lower and downward for Upper. For example, with a 500x600 image,
            // Upper, and a touch at (200, 100): x = 200 - 250 + 170 = 120 and y = 100 - 300 + 200
            // = 0.
            if (position.x < 0.0f)
            {
                if (this.direction == Direction.Lower)
                {
                    this.position = new Vector2(position.x + this.image.rect.sizeDelta.x / 2.0f - 170.0f, position.y + this.image.rect.sizeDelta.y / 2.0f - 200.0f);
                    this.image.scale = Vector3.one;
                }
                else
                {
                    this.position = new Vector2(position.x + this.image.rect.sizeDelta.x / 2.0f - 170.0f, position.y - this.image.rect.sizeDelta.y / 2.0f + 200.0f);
                    this.image.scale = new Vector3(-1.0f, 1.0f, 1.0f);
                }
            }
            else
            {
                if (this.direction == Direction.Lower)
                {
                    this.position = new Vector2(position.x - this.image.rect.sizeDelta.x / 2.0f + 170.0f, position.y + this.image.rect.sizeDelta.y / 2.0f - 200.0f);
                    this.image.scale = new Vector3(-1.0f, 1.0f, 1.0f);
                }
                else
                {
                    this.position = new Vector2(position.x - this.image.rect.sizeDelta.x / 2.0f + 170.0f, position.y - this.image.rect.sizeDelta.y / 2.0f + 200.0f);
                    this.image.scale = Vector3.one;
                }
            }
        }
    }
}
