/*
 * Positions a tool graphic over a touch point on either the upper or the lower teeth, using a
 * ToolExcavatorImage child created in Perform. direction must be set before Prepare reports ready.
 * Show, Move and Vibrate all act on the child, so they depend on Perform having run. Show rotates
 * and places the tool for its direction and fades it in. Move shifts it from the touch point
 * toward the centre and mirrors the child according to the side. Vibrate plays a short horizontal
 * shake.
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
    public class ToolExcavator : Rect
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

        private ToolExcavatorImage image;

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
                // AddCanvasGroup runs on every call of this delegate, even while direction is
                // still unset. The next delegate reports not ready until uCanvasGroup exists.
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

            this.image = this.Instantiate<ToolExcavatorImage>();
        }

        public void Show()
        {
            if (this.direction == Direction.Lower)
            {
                // Lower is turned 180 degrees, which already flips it horizontally. For that
                // reason only Upper needs its image mirrored here to face the same way.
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
            // x shifts half the image width minus 100 toward x = 0. y shifts half the height minus
            // 120, upward for Lower and downward for Upper. For example, with a 400x300 image,
            // Lower, and a touch at (-300, -500): x = -300 + 200 - 100 = -200 and y = -500 + 150 -
            // 120 = -470.
            if (position.x < 0.0f)
            {
                if (this.direction == Direction.Lower)
                {
                    this.position = new Vector2(position.x + this.image.rect.sizeDelta.x / 2.0f - 100.0f, position.y + this.image.rect.sizeDelta.y / 2.0f - 120.0f);
                    // Mirroring flips with the side of the screen, and the Lower and Upper
                    // settings are opposite because of the 180-degree turn.
                    this.image.scale = Vector3.one;
                }
                else
                {
                    this.position = new Vector2(position.x + this.image.rect.sizeDelta.x / 2.0f - 100.0f, position.y - this.image.rect.sizeDelta.y / 2.0f + 120.0f);
                    this.image.scale = new Vector3(-1.0f, 1.0f, 1.0f);
                }
            }
            else
            {
                if (this.direction == Direction.Lower)
                {
                    this.position = new Vector2(position.x - this.image.rect.sizeDelta.x / 2.0f + 100.0f, position.y + this.image.rect.sizeDelta.y / 2.0f - 120.0f);
                    this.image.scale = new Vector3(-1.0f, 1.0f, 1.0f);
                }
                else
                {
                    this.position = new Vector2(position.x - this.image.rect.sizeDelta.x / 2.0f + 100.0f, position.y - this.image.rect.sizeDelta.y / 2.0f + 120.0f);
                    this.image.scale = Vector3.one;
                }
            }
        }
        public void Vibrate()
        {
            // Any running shake is stopped and removed first, so a repeated call restarts the
            // shake instead of overlapping it.
            if (this.sequence.Exists("VibrateExcavator"))
            {
                this.sequence.Load("VibrateExcavator").StopImmediately();
                this.sequence.Remove("VibrateExcavator");
            }
            // Four 10-unit moves, right, left, right and left, each taking 0.02 s. They sum to
            // zero in 0.08 s.
            this.sequence.InitOrLoad("VibrateExcavator", false).MoveByXWithWait(this, 10.0f, 0.02f, EaseType.easeOutSine).MoveByXWithWait(this, -10.0f, 0.02f, EaseType.easeOutSine).MoveByXWithWait(this, 10.0f, 0.02f, EaseType.easeOutSine).MoveByXWithWait(this, -10.0f, 0.02f, EaseType.easeOutSine).Run();
        }
    }
}
