/*
 * Left-hand sprite for the shaping stage, moved and re-imaged by other code. Flip toggles between
 * the up and down sprites. MoveTo and MoveToOriginalPosition carry the hand to a spot and back.
 * MoveMultiplePress plays a four-step shake whose direction matches the current ProcessShape press
 * stage.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

using ZennoVik;
using ZennoVik.Tweens;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Prepare
{
	public class ProcessShapeHandLeft : Image, IAssemblySprite
	{
		private bool _hold = false;
		public bool hold
		{
			get
			{
				return this._hold;
			}
			set
			{
				if (this._hold != value)
				{
					this._hold = value;
				}
			}
		}

		private Vector2 originalPosition;
		private int originalSortingOrder;
		
		public override void Prepare ()
		{
			base.Prepare ();

			this.onPrepareDelegateList.Add(() => {
				// Captured at prepare time so ResetSortingOrder can undo the +10 raises from Flip
				// and MoveTo.
				this.originalSortingOrder = this.sortingOrder;
				
				return true;
			});
		}
		
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Flip()
		{
			// The sprite is picked from the state before toggling. With hold false it shows
			// hand_left_up and hold becomes true; with hold true it shows hand_left_down, is
			// raised by 10, and hold becomes false.
			this.imageName = "hand_left_{0}".Sprintf(this.hold ? "down" : "up");

			if (this.hold)
			{
				this.sortingOrder += 10;
			}

			this.hold = !this.hold;
		}

		public void ResetSortingOrder()
		{
			this.sortingOrder = this.originalSortingOrder;
		}

		public void MoveTo(Vector3 toPosition)
		{
			this.sortingOrder += 10;

			// Remembered only here, so MoveToOriginalPosition returns to where the last MoveTo
			// started.
			this.originalPosition = this.position;

			// Calls the tween overload that takes a duration and easing, not this method.
			this.MoveTo(toPosition, 0.5f, EaseType.easeInOutSine);
		}

		public void MoveMultiplePress()
		{
			// Each pattern follows that stage's swipe: down for Progress_1234_00, left for _01, up
			// for _02 and right for _03; the last stage has no motion.
			switch (ProcessShape.instance.currentProgress)
			{
				case ProcessShape.Progress.Progress_1234_00:
					this.MoveToDownUp();
					break;
				case ProcessShape.Progress.Progress_1234_01:
					this.MoveToLeftRight();
					break;
				case ProcessShape.Progress.Progress_1234_02:
					this.MoveToUpDown();
					break;
				case ProcessShape.Progress.Progress_1234_03:
					this.MoveToRightLeft();
					break;
				case ProcessShape.Progress.Progress_1234_04:
					break;
			}
		}

		public void MoveToOriginalPosition()
		{
			this.MoveTo(this.originalPosition, 0.5f, EaseType.easeInOutSine);
		}

		private void MoveToDownUp()
		{
			// Four 50-unit moves of 0.25 s each alternate direction, so the hand ends where it
			// began after about 1 s.
			this.sequence.InitOrLoad("MoveToDownUp")
				.AddWithWait(() => {
					this.MoveDown();

					return 0.25f;
				})
				.AddWithWait(() => {
					this.MoveUp();

					return 0.25f;
				})
				.AddWithWait(() => {
					this.MoveDown();

					return 0.25f;
				})
				.Add(() => {
					this.MoveUp();
				})
				.Run();
		}

		private void MoveToLeftRight()
		{
			this.sequence.InitOrLoad("MoveToLeftRight")
				.AddWithWait(() => {
					this.MoveLeft();

					return 0.25f;
				})
				.AddWithWait(() => {
					this.MoveRight();

					return 0.25f;
				})
				.AddWithWait(() => {
					this.MoveLeft();

					return 0.25f;
				})
				.Add(() => {
					this.MoveRight();
				})
				.Run();
		}

		private void MoveToUpDown()
		{
			this.sequence.InitOrLoad("MoveToUpDown")
				.AddWithWait(() => {
					this.MoveUp();

					return 0.25f;
				})
				.AddWithWait(() => {
					this.MoveDown();

					return 0.25f;
				})
				.AddWithWait(() => {
					this.MoveUp();

					return 0.25f;
				})
				.Add(() => {
					this.MoveDown();
				})
				.Run();
		}

		private void MoveToRightLeft()
		{
			this.sequence.InitOrLoad("MoveToRightLeft")
				.AddWithWait(() => {
					this.MoveRight();

					return 0.25f;
				})
				.AddWithWait(() => {
					this.MoveLeft();

					return 0.25f;
				})
				.AddWithWait(() => {
					this.MoveRight();

					return 0.25f;
				})
				.Add(() => {
					this.MoveLeft();
				})
				.Run();
		}

		private void MoveDown()
		{
			this.MoveByY(
				-50,
				0.25f,
				EaseType.easeInOutSine
			);
		}

		private void MoveUp()
		{
			this.MoveByY(
				50,
				0.25f,
				EaseType.easeInOutSine
			);
		}

		public void MoveLeft()
		{
			this.MoveByX(
				-50,
				0.25f,
				EaseType.easeInOutSine
			);
		}

		public void MoveRight()
		{
			this.MoveByX(
				50,
				0.25f,
				EaseType.easeInOutSine
			);
		}
	}
}
