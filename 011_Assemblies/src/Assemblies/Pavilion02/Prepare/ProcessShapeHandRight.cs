/*
 * Right-hand sprite for the shaping step. During preparation it records its starting sorting
 * order. Flip toggles a hold flag and picks an image from it. It also supplies the root-relative
 * points the left hand moves to when pressing or putting, chosen from
 * ProcessShape.instance.currentProgress. ProcessShapeHandPanel calls Flip, ResetSortingOrder and
 * both position methods from its sequences.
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
	public class ProcessShapeHandRight : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		/// <summary>
		/// Saved in the prepare delegate so that ResetSortingOrder can undo any later change to
		/// sortingOrder.
		/// </summary>
		private int originalSortingOrder;

		/// <summary>
		/// Starts as true, and each Flip inverts it.
		/// </summary>
		private bool _hold = true;
		public bool hold
		{
			get
			{
				return _hold;
			}
			set
			{
				if (_hold != value)
				{
					_hold = value;
				}
			}
		}

		#region Override methods
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate() {
				originalSortingOrder = sortingOrder;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
		#endregion

		public void Flip()
		{
			// The image is chosen from hold before the flag is inverted: a true hold selects the
			// down frame and then becomes false.
			imageName = "hand_left_{0}".Sprintf(hold ? "down" : "up");
			hold = !hold;
		}

		public void ResetSortingOrder()
		{
			sortingOrder = originalSortingOrder;
		}

		public Vector3 GetLocalPressPositionFromRoot()
		{
			// Offsets are added to this hand's own root position, so the press point moves with
			// the hand. For example, at Progress_1234_00 a hand at (-500, -350) gives (350, 550).
			// Across the four steps the offsets form a diamond around (850, 750): top, right,
			// bottom, left.
			Vector3 rightPosition = gameObject.GetLocalPositionFromRoot();
			switch (ProcessShape.instance.currentProgress)
			{
				case ProcessShape.Progress.Progress_1234_00:
					return new Vector3(rightPosition.x + 850.0f, rightPosition.y + 900.0f, rightPosition.z);
				case ProcessShape.Progress.Progress_1234_01:
					return new Vector3(rightPosition.x + 1050.0f, rightPosition.y + 750.0f, rightPosition.z);
				case ProcessShape.Progress.Progress_1234_02:
					return new Vector3(rightPosition.x + 850.0f, rightPosition.y + 600.0f, rightPosition.z);
				case ProcessShape.Progress.Progress_1234_03:
					return new Vector3(rightPosition.x + 650.0f, rightPosition.y + 750.0f, rightPosition.z);
				// For Progress_1234_04 and any unknown value this hand's own position is returned,
				// so the left hand is sent onto the right hand.
				case ProcessShape.Progress.Progress_1234_04:
					return rightPosition;
				default:
					return rightPosition;
			}
		}

		public Vector3 GetLocalPutPositionFromRoot()
		{
			Vector3 rightPosition = gameObject.GetLocalPositionFromRoot();
			switch (ProcessShape.instance.currentProgress)
			{
				// All three Progress_123 steps share a single point, 650 right and 650 up from
				// this hand.
				case ProcessShape.Progress.Progress_123_00:
				case ProcessShape.Progress.Progress_123_01:
				case ProcessShape.Progress.Progress_123_02:
				return new Vector3(rightPosition.x + 650.0f, rightPosition.y + 650.0f, rightPosition.z);
				default:
					return rightPosition;
			}
		}
	}
}
