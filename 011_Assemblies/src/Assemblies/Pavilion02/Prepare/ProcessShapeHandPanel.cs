/*
 * Controls the hand-shaping scene. Perform creates the left hand, the right hand and the meat. Its
 * public methods then either run a named sequence that animates those children, or ask
 * Container.instance to place the arrow, finger and target signs relative to the meat. Every
 * method after Perform uses the three fields, so none of them may be called before Perform
 * finishes. SwitchHands, PressHands and PutHand each return early while a sequence of their name
 * exists. Each ends by restoring both hands' sorting order and setting
 * ProcessShape.instance.isAnimateHands to false.
 */
using System;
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
	public class ProcessShapeHandPanel : ZennoVik.Assemblies.Core.Rect
	{
		/// <summary>
		/// The three child fields stay null until Perform instantiates them.
		/// </summary>
		private ProcessShapeHandLeft handLeft;
		private ProcessShapeHandRight handRight;
		private ProcessShapeHandMeat meat;

		#region Override methods
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate() { return true; });
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			handLeft = Instantiate<ProcessShapeHandLeft>();
			handRight = Instantiate<ProcessShapeHandRight>();
			meat = Instantiate<ProcessShapeHandMeat>();
		}
		#endregion

		public void ShowHands()
		{
			// Both hands slide to y = -350 together over 0.5 seconds.
			handLeft.MoveToY(-350.0f, 0.5f, EaseType.easeInOutSine, LoopType.none);
			handRight.MoveToY(-350.0f, 0.5f, EaseType.easeInOutSine, LoopType.none);
		}

		public void ShowMeat()
		{
			meat.Show();
		}

		public void ShowArrowSign(bool reverse = false)
		{
			Vector3 fromPosition = meat.GetLocalPositionFromRoot();
			// The arrow target is 100 units closer to x = 0 than the meat. A meat at x = 350 gives
			// 250, and one at -350 gives -250. A meat at exactly 0 falls into the else branch and
			// gives 100.
			Vector3 toPostion = new Vector3(0 < fromPosition.x ? fromPosition.x - 100.0f : fromPosition.x + 100.0f, fromPosition.y, fromPosition.z);

			Container.instance.StartArrowSignMove(fromPosition, toPostion, reverse);
		}

		public void ShowFingerSign()
		{
			Vector3 meatPosition = meat.GetLocalPositionFromRoot();
			Vector3 fingerFromPosition = meatPosition;
			SignFinger.Direction fingerDirection = SignFinger.Direction.Down;

			// Depending on progress, the finger starts 300 above, 200 right, 300 below or 200 left
			// of the meat, and is rotated to point back at it. For Progress_1234_04 and any other
			// value it starts on the meat itself, pointing down, so the move covers no distance.
			switch (ProcessShape.instance.currentProgress)
			{
				case ProcessShape.Progress.Progress_1234_00:
					fingerFromPosition = new Vector3(fingerFromPosition.x, fingerFromPosition.y + 300.0f, fingerFromPosition.z);
					fingerDirection = SignFinger.Direction.Down;
					break;
				case ProcessShape.Progress.Progress_1234_01:
					fingerFromPosition = new Vector3(fingerFromPosition.x + 200.0f, fingerFromPosition.y, fingerFromPosition.z);
					fingerDirection = SignFinger.Direction.Left;
					break;
				case ProcessShape.Progress.Progress_1234_02:
					fingerFromPosition = new Vector3(fingerFromPosition.x, fingerFromPosition.y - 300.0f, fingerFromPosition.z);
					fingerDirection = SignFinger.Direction.Up;
					break;
				case ProcessShape.Progress.Progress_1234_03:
					fingerFromPosition = new Vector3(fingerFromPosition.x - 200.0f, fingerFromPosition.y, fingerFromPosition.z);
					fingerDirection = SignFinger.Direction.Right;
					break;
				case ProcessShape.Progress.Progress_1234_04:
					break;
				default:
					break;
			}

			// The finger always ends on the meat's root position, taking 1 second to get there.
			Container.instance.StartFingerSignMove(fingerFromPosition, meatPosition, 1.0f, fingerDirection);
		}

		public void BlinkTargetSign()
		{
			Container.instance.BlinkTargetSign(meat.GetLocalPositionFromRoot());
		}

		public void SwitchHands()
		{
			// Returning while the name exists stops a second SwitchHands sequence from being built
			// on top of one already present.
			if (sequence.Exists("SwitchHands"))
			{
				return;
			}

			sequence.InitOrLoad("SwitchHands", false, -1)
				.Add(delegate() {
					handLeft.Flip();
					handRight.Flip();
					// The side is read from handLeft.hold after both flips, so the meat follows
					// the left hand's new hold state.
					meat.Move(handLeft.hold ? ProcessShapeHandMeat.Direction.Left : ProcessShapeHandMeat.Direction.Right);
				})
				.Wait(0.2f)
				.Add(delegate() {
					// This step runs after the 0.2-second wait, which equals the meat's slide
					// time, so the sound plays and the flags reset once the meat has arrived.
					ResourceLoader.instance.PlaySE("Pavilion02/Prepare/SE_27_tap", true);
					handLeft.ResetSortingOrder();
					handRight.ResetSortingOrder();
					ProcessShape.instance.isAnimateHands = false;
				})
				.Run();
		}

		public void PressHands()
		{
			if (sequence.Exists("PressHands"))
			{
				return;
			}

			sequence
				.InitOrLoad("PressHands", false)
				.AddWithWait(delegate() {
					// The left hand moves to an offset from the right hand that depends on the
					// current progress. GetLocalPressPositionFromRoot picks that offset, and the
					// move gets 0.5 seconds.
					handLeft.MoveTo(handRight.GetLocalPressPositionFromRoot());
					return 0.5f;
				})
				.PlaySE("Pavilion02/Prepare/SE_33_kubomi")
				.Add (delegate() {
					// Only Progress_1234_00 and Progress_1234_02 add a voice line. The other press
					// steps play only the sound effect.
					switch (ProcessShape.instance.currentProgress)
					{
						case ProcessShape.Progress.Progress_1234_00:
							ResourceLoader.instance.PlayVoice("Pavilion02/Prepare/VO_33_fight8", true);
							break;
						case ProcessShape.Progress.Progress_1234_02:
							ResourceLoader.instance.PlayVoice("Pavilion02/Prepare/VO_35_fight9", true);
							break;
						default:
							break;
					}
				})
				.AddWithWait(delegate () {
					handLeft.MoveMultiplePress();
					return 1.0f;
				})
				.AddWithWait(delegate () {
					// The frame changes only after the 0.5-second approach and the 1-second press.
					// ChangeShape reads the progress value at this moment, not the value from when
					// the sequence was built.
					meat.ChangeShape();
					handLeft.MoveToOriginalPosition();
					return 0.5f;
				})
				.Add(delegate() {
					handLeft.ResetSortingOrder();
					handRight.ResetSortingOrder();
					ProcessShape.instance.isAnimateHands = false;
				})
				.Run();
		}

		public void PutHand()
		{
			if (sequence.Exists("PutHand"))
			{
				return;
			}

			sequence
				.InitOrLoad("PutHand", false)
				.AddWithWait(delegate() {
					// The put spot has an offset only for the Progress_123 steps, and ChangeShape
					// has hollow frames only for those steps. At any other progress the left hand
					// simply moves onto the right hand.
					handLeft.MoveTo(handRight.GetLocalPutPositionFromRoot());
					return 0.5f;
				})
				.PlaySE("Pavilion02/Prepare/SE_33_kubomi")
				.Add (delegate() {
					// In PutHand, only Progress_123_01 gets a voice line.
					if (ProcessShape.instance.currentProgress == ProcessShape.Progress.Progress_123_01)
					{
						ResourceLoader.instance.PlayVoice("Pavilion02/Prepare/VO_38_fight10", true);
					}
				})
				.AddWithWait(delegate () {
					meat.ChangeShape();
					handLeft.MoveToOriginalPosition();
					return 0.5f;
				})
				.Add(delegate() {
					handLeft.ResetSortingOrder();
					handRight.ResetSortingOrder();
					ProcessShape.instance.isAnimateHands = false;
				})
				.Run();
		}
	}
}
