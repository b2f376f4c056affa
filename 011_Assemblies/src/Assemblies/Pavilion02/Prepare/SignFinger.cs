/*
 * Pointing-finger sign. StartMove rotates it toward a direction and slides it from a start point
 * onto a target in a named sequence. StartCircleMove instead places it at a root-relative point
 * and moves it in a looping circle. Show and Hide set its alpha. StopMove stops only the named
 * slide sequence, and only then hides the finger.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours.UI;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using ZennoVik.UI;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Data;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Prepare
{
	public class SignFinger : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public enum Direction
		{
			Up,
			Right,
			Down,
			Left
		}

		#region Override methods
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate() { return true; });
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
		#endregion

		public void StartMove(Vector3 fromPosition, Vector3 toPosition, float duration, SignFinger.Direction direction)
		{
			// Rotation, position and alpha are all set before the sequence runs, so the finger
			// appears already facing its target.
			rotation = GetRotationOfDirection(direction);
			position = fromPosition;
			alpha = 0.8f;

			// The fixed name MoveFingerSign is what StopMove looks up to stop this run.
			sequence
				.InitOrLoad("MoveFingerSign", true)
				.MoveWithWait(this, fromPosition, toPosition, duration, EaseType.easeOutSine, LoopType.none)
				.Run();
		}

		private Vector3 GetRotationOfDirection(SignFinger.Direction direction)
		{
			// Angles are z rotations in degrees, with Up at zero: Right is 270, a clockwise
			// quarter turn; Down is 180; Left is 90.
			switch (direction)
			{
				case SignFinger.Direction.Up:
					return Vector3.zero;
				case SignFinger.Direction.Right:
					return new Vector3(0.0f, 0.0f, 270.0f);
				case SignFinger.Direction.Down:
					return new Vector3(0.0f, 0.0f, 180.0f);
				case SignFinger.Direction.Left:
					return new Vector3(0.0f, 0.0f, 90.0f);
				default:
					return Vector3.zero;
			}
		}

		public void StopMove()
		{
			// If no sequence of that name exists, alpha is left untouched and the finger stays as
			// it was.
			if (sequence.Exists("MoveFingerSign"))
			{
				sequence.Load("MoveFingerSign").StopImmediately();
				alpha = 0.0f;
			}
		}

		public void StartCircleMove(Vector3 position)
		{
			// The position goes through the root-relative setter, unlike StartMove, which assigns
			// position directly.
			gameObject.SetLocalPositionFromRoot(position);
			alpha = 0.8f;
			CircleMove(300.0f, 3.0f, true, LoopType.loop);
		}

		public void Show()
		{
			alpha = 0.8f;
		}

		public void Hide()
		{
			alpha = 0.0f;
		}
	}
}
