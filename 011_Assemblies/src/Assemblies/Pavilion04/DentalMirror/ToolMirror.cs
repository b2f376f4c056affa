/*
 * The draggable dental mirror, a rect with a canvas group whose image changes sprite and
 * horizontal flip as it moves. Prepare reports ready only once a direction is set and the canvas
 * group exists. Perform creates the image that Show and Move configure, so those two must run
 * after Perform.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.DentalMirror
{
	public class ToolMirror : ZennoVik.Assemblies.Core.Rect
	{
		public enum Direction
		{
			Unknown = -1,
			Lower,	// 下の歯
			Upper,	// 上の歯
		}

		public Direction direction
		{
			get
			{
				return _direction;
			}
			set
			{
				if (_direction != value) {
					_direction = value;
				}
			}
		}


		private Direction _direction = Direction.Unknown;
		private ToolMirrorImage image;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate () {
				AddCanvasGroup();

				// Unknown means the owner has not chosen a direction yet, so this step keeps
				// reporting not ready.
				if (direction == Direction.Unknown) {
					return false;
				}
				return true;
			});
			onPrepareDelegateList.Add(delegate () {
				if (uCanvasGroup == null) {
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			image = Instantiate<ToolMirrorImage>();
		}

		public void Show()
		{
			// Only Upper changes the layout: bottom-centre anchor, a mirrored sprite and a 180°
			// rotation. Lower keeps the default layout.
			if (direction == Direction.Upper) {
				anchor = Anchor.BottomCenter;
				image.imageName = "tool_mirror_01";
				image.scale = new Vector3(-1f,1f,1f);
				position = new Vector2(-250f, 200f);
				rotation = new Vector3(0f, 0f, 180f);
			}
			FadeIn(0.5f, EaseType.easeInOutSine);
		}

		public void Hide()
		{
			FadeOut(0.5f, EaseType.easeInOutSine);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="position">Position.</param>
		public void Move(Vector2 position)
		{
			this.position = position;

			// Beyond ±360 on x the side sprite is used, flipped by side and direction. For
			// example, Lower at x=-500 is unflipped and Lower at x=500 is mirrored; Upper is the
			// reverse. Between those bounds the front sprite is used, unflipped.
			if (position.x < -360f) {
				image.imageName = "tool_mirror_01";
				if (direction == Direction.Lower) {
					image.scale = Vector3.one;
				} else {
					image.scale = new Vector3(-1, 1f, 1f);
				}
			} else if (360 < position.x) {
				image.imageName = "tool_mirror_01";
				if (direction == Direction.Lower) {
					image.scale = new Vector3(-1, 1f, 1f);
				} else {
					image.scale = Vector3.one;
				}
			} else {
				image.imageName = "tool_mirror_02";
				image.scale = Vector3.one;
			}
		}
	}
}
