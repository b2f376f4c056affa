/*
 * Drives a pointing-finger sprite through scripted movement animations built on its sequence
 * object. Each motion method loads a named sequence, queues tween calls with Add, and follows each
 * tween with a Wait of its duration before calling Run. AbortAllActions loads a sequence named
 * _blank instead. Positions are absolute coordinates. The circle moves compute each quarter step
 * from the finger's position at the moment that step runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Processing
{
	public class Finger : Image, IAssemblySprite
	{
		public Finger ()
		{

		}

		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				return true;
			});
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}

		/// <summary>
		/// Alpha is reset to 1 here as well, so the finger shows at its new spot even after a
		/// fade-out.
		/// </summary>
		public void SetPos(float x, float y)
		{
			position = new Vector2 (x, y);

			alpha = 1;
		}

		public void AbortAllActions()
		{
			sequence.InitOrLoad("_blank", false, -1);
		}

		/// <summary>
		/// One eased straight tween from start to end, followed by an extra 0.25 s pause before the
		/// sequence ends.
		/// </summary>
		public void DoOneWayMoveAnimation(float x1, float y1, float x2, float y2, float duration)
		{
			sequence.InitOrLoad("OneWayMoveFinger")
				.Add(() => { Move(new Vector2(x1, y1), new Vector2(x2, y2), duration, EaseType.easeInOutSine, LoopType.none); })
				.Wait(duration)
				.Wait(0.25f)
				.Run();
		}

		/// <summary>
		/// Four quarter-duration hops along x trace an arc. The path runs from (x1, y1+200) to a
		/// quarter of the way at y2, to halfway at y2-50, to three quarters at y2, and finally to
		/// x2 at y2+200. For x1=0, x2=400, y2=0 and duration=2, the x stops are 100, 200, 300 and
		/// 400, with each hop taking 0.5 s.
		/// </summary>
		public void DoOneWayMoveAnimationForCircle(float x1, float y1, float x2, float y2, float duration)
		{
			sequence.InitOrLoad("OneWayMoveCircleFinger")
				.Add(() => { Move(new Vector2(x1, y1 + 200), new Vector2(x1 + (x2-x1)*1/4, y2), duration/4, EaseType.easeInSine, LoopType.none); })
				.Wait(duration/4f)
				.Add(() => { MoveTo(x1 + (x2-x1)*2/4, y2 - 50, duration/4, EaseType.easeOutSine, LoopType.none); })
				.Wait(duration/4f)
				.Add(() => { MoveTo(x1 + (x2-x1)*3/4, y2, duration/4, EaseType.easeInSine, LoopType.none); })
				.Wait(duration/4f)
				.Add(() => { MoveTo(x1 + (x2-x1)*4/4, y2 + 200, duration/4, EaseType.easeOutSine, LoopType.none); })
				.Wait(duration/4f)
				.Wait(0.25f)
				.Run();
		}

		/// <summary>
		/// Goes to (x2, y2) and then back to (x1, y1), pausing 0.125 s after each leg. It starts
		/// from the finger's current position rather than from (x1, y1), and it loads the same
		/// sequence name as DoOneWayMoveAnimationForCircle.
		/// </summary>
		public void DoRoundMove(float x1, float y1, float x2, float y2, float duration)
		{
			sequence.InitOrLoad("OneWayMoveCircleFinger")
				.Add(() => { MoveTo(x2, y2, duration, EaseType.easeOutSine, LoopType.none); })
				.Wait(duration)
				.Wait(0.125f)
				.Add(() => { MoveTo(x1, y1, duration, EaseType.easeOutSine, LoopType.none); })
				.Wait(duration)
				.Wait(0.125f)
				.Run();
		}

		/// <summary>
		/// The int value of each member is the number of left rotations applied to the move list:
		/// Right=0, Bottom=1, Left=2, Top=3.
		/// </summary>
		public enum RepeatCircleMoveStartPosition{
			Right, Bottom, Left, Top
		}
		/// <summary>
		/// Negating ry flips the vertical direction of every quarter, which reverses the loop.
		/// </summary>
		public void DoRepeatCircleMove(Vector2 initPosition, float rx, float ry, float duration, bool isClockRotation, RepeatCircleMoveStartPosition startPosition)
		{
			if(!isClockRotation)
			{
				ry *= -1;
			}
			// The position must be set first because each quarter delegate offsets from the
			// position at the moment it runs.
			position = new Vector3(initPosition.x, initPosition.y, 0);

			// Each quarter eases in on one axis and eases out on the other, which curves the
			// straight offsets into a quarter of an ellipse.
			Sequence.SequenceCallbackDelegate leftTop = () => {
				MoveToX(position.x - rx, duration/4, EaseType.easeInSine, LoopType.none);
				MoveToY(position.y - ry, duration/4, EaseType.easeOutSine, LoopType.none);
			};
			Sequence.SequenceCallbackDelegate leftBottom = () => {
				MoveToX(position.x - rx, duration/4, EaseType.easeOutSine, LoopType.none);
				MoveToY(position.y + ry, duration/4, EaseType.easeInSine, LoopType.none);
			};
			Sequence.SequenceCallbackDelegate rightBottom = () => {
				MoveToX(position.x + rx, duration/4, EaseType.easeInSine, LoopType.none);
				MoveToY(position.y + ry, duration/4, EaseType.easeOutSine, LoopType.none);
			};
			Sequence.SequenceCallbackDelegate rightTop = () => {
				MoveToX(position.x + rx, duration/4, EaseType.easeOutSine, LoopType.none);
				MoveToY(position.y - ry, duration/4, EaseType.easeInSine, LoopType.none);
			};

			List<Sequence.SequenceCallbackDelegate> moveList = new List<Sequence.SequenceCallbackDelegate>();
			moveList.Add(leftTop);
			moveList.Add(leftBottom);
			moveList.Add(rightBottom);
			moveList.Add(rightTop);

			// Moves the head of the list to its tail startPosition times. For example, Left (2)
			// gives rightBottom, rightTop, leftTop, leftBottom.
			for(int i = (int)startPosition; i > 0; i--)
            {
				moveList.Add(moveList[0]);
				moveList.RemoveAt(0);
            }

			// Plays the four quarters once in list order, each lasting duration/4.
			sequence.InitOrLoad("ForStir")
				.Add(moveList[0]).Wait(duration/4)
				.Add(moveList[1]).Wait(duration/4)
				.Add(moveList[2]).Wait(duration/4)
				.Add(moveList[3]).Wait(duration/4)
				.Run();
		}

		/// <summary>
		/// Follows the same path as the other overload with Right as the start, written inline
		/// without the rotation step and loaded under a different sequence name.
		/// </summary>
		public void DoRepeatCircleMove(Vector2 initPosition, float rx, float ry, float duration, bool isClockRotation)
		{
			if(!isClockRotation)
			{
				ry *= -1;
			}
			position = new Vector3(initPosition.x, initPosition.y, 0);
			sequence.InitOrLoad("ForStirOld")
				.Add(() => { 
					MoveToX(position.x - rx, duration/4, EaseType.easeInSine, LoopType.none); 
					MoveToY(position.y - ry, duration/4, EaseType.easeOutSine, LoopType.none); 
				})
				.Wait(duration/4)
				.Add(() => { 
					MoveToX(position.x - rx, duration/4, EaseType.easeOutSine, LoopType.none);
					MoveToY(position.y + ry, duration/4, EaseType.easeInSine, LoopType.none);
				})
				.Wait(duration/4)
				.Add(() => { 
					MoveToX(position.x + rx, duration/4, EaseType.easeInSine, LoopType.none);
					MoveToY(position.y + ry, duration/4, EaseType.easeOutSine, LoopType.none);
				})
				.Wait(duration/4)
				.Add(() => { 
					MoveToX(position.x + rx, duration/4, EaseType.easeOutSine, LoopType.none);
					MoveToY(position.y - ry, duration/4, EaseType.easeInSine, LoopType.none);
				})
				.Wait(duration/4)
				.Run();
		}

		/// <summary>
		/// Runs the shared downward swipe at x = 0.
		/// </summary>
		public void MotionBelowCenter()
		{
			MotionBelow(0);
		}

		/// <summary>
		/// Runs the shared downward swipe at x = 200.
		/// </summary>
		public void MotionBelowRight()
		{
			MotionBelow(200);
		}

		/// <summary>
		/// Puts the finger at (x, 350) and fades it in over 0.25 s, slides it down to (x, 50) over
		/// 1 s, then fades it out over 0.25 s, for 1.5 s in total.
		/// </summary>
		private void MotionBelow(float x)
		{
			sequence.InitOrLoad("MotionBelow")
				.Add(() => { position = new Vector2(x, 350); FadeIn(0.25f, EaseType.linear, LoopType.none); })
				.Wait(0.25f)
				.Add(() => { Move(new Vector2(x, 350), new Vector2(x, 50), 1, EaseType.easeInOutSine, LoopType.none); })
				.Wait(1)
				.Add(() => { FadeOut(0.25f, EaseType.linear, LoopType.none); })
				.Wait(0.25f)
				.Run();
		}
	}
}
