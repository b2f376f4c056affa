/*
 * Meat sprite held between the hands in the shaping step. It fades in, slides to one side when the
 * hands switch, and swaps its image to match ProcessShape.instance.currentProgress.
 * ProcessShapeHandPanel creates it and calls Show, Move, ChangeShape and GetLocalPositionFromRoot.
 * ChangeShape reads the shared progress value at the moment it is called, so that value must
 * already be correct when the call is made.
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
	public class ProcessShapeHandMeat : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		/// <summary>
		/// Count is not a real side. Move treats every value other than Left, Count included, as
		/// Right.
		/// </summary>
		public enum Direction
		{
			Left,
			Right,
			Count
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

		public void Show()
		{
			FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
		}

		public void Move(ProcessShapeHandMeat.Direction direction)
		{
			// Left sends the meat to x = -350 and any other value sends it to +350, over 0.2
			// seconds. ProcessShapeHandPanel waits the same 0.2 seconds before its next step.
			MoveToX(direction == ProcessShapeHandMeat.Direction.Left ? -350.0f : 350.0f, 0.2f, EaseType.easeInOutSine, LoopType.none);
		}

		public Vector3 GetLocalPositionFromRoot()
		{
			Vector3 position = gameObject.GetLocalPositionFromRoot();
			return new Vector3(position.x, position.y, position.z);
		}

		public void ChangeShape()
		{
			// Each progress step maps to one frame: the four oval frames cover the Progress_1234
			// steps and the three hollow frames cover the Progress_123 steps. Any value without a
			// case, such as Progress_1234_04, leaves imageName unchanged.
			switch (ProcessShape.instance.currentProgress)
			{
				case ProcessShape.Progress.Progress_1234_00:
					imageName = "meat_oval_01";
					break;
				case ProcessShape.Progress.Progress_1234_01:
					imageName = "meat_oval_02";
					break;
				case ProcessShape.Progress.Progress_1234_02:
					imageName = "meat_oval_03";
					break;
				case ProcessShape.Progress.Progress_1234_03:
					imageName = "meat_oval_04";
					break;
				case ProcessShape.Progress.Progress_123_00:
					imageName = "meat_hollow_01";
					break;
				case ProcessShape.Progress.Progress_123_01:
					imageName = "meat_hollow_02";
					break;
				case ProcessShape.Progress.Progress_123_02:
					imageName = "meat_hollow_03";
					break;
				default:
					break;
			}
		}
	}
}
