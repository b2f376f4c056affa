/*
 * Sliding shop door image that places itself from a fixed table keyed by side and state, then
 * tweens along x between the two states. Container creates a left and a right door and sets
 * placement and status on each before preparation. Open and Close each run a one-second named
 * sequence and record the new status only when the move ends.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assemblies.Pavilion01.Shop
{
	public class AutoDoor : Image, IAssemblySprite
	{
		public enum Placement
		{
			Left = 1,
			Right = 2,
		}

		public enum Status
		{
			Open = 1,
			Close = 2,
		}

		/// <summary>
		/// For each side the open and closed x differ by 800. The left door opens from -1252 to
		/// -2052 and the right from -451 to 349, so the doors part outward. y stays at -54.
		/// </summary>
		private static Dictionary<Placement, Dictionary<Status, Vector3>> positionMap = new Dictionary<Placement, Dictionary<Status, Vector3>>()
		{
			{
				Placement.Left,
				new Dictionary<Status, Vector3>()
				{
					{ Status.Open, new Vector3(-2052f, -54f, 0f) },
					{ Status.Close, new Vector3(-1252f, -54f, 0f) },
				}
			},
			{
				Placement.Right,
				new Dictionary<Status, Vector3>()
				{
					{ Status.Open, new Vector3(349f, -54f, 0f) },
					{ Status.Close, new Vector3(-451f, -54f, 0f) },
				}
			},
		};

		public Placement placement;

		public Status status;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
					// Neither enum defines 0, so 0 means the field was never assigned, and the
					// delegate returns false until both fields are set.
					if (placement == 0)
					{
						return false;
					}
					if (status == 0)
					{
						return false;
					}
					position = positionMap[placement][status];
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Open()
		{
			if (status == Status.Open)
			{
				return;
			}
			// Only x is tweened, and status keeps its old value until the trailing step runs after
			// the move.
			sequence.InitOrLoad("Open", false, -1)
				.MoveToXWithWait(this, positionMap[placement][Status.Open].x, 1f, EaseType.easeInOutCubic, LoopType.none)
				.Add(
					() =>
					{
						status = Status.Open;
					}
				)
				.Run();
		}

		public void Close()
		{
			if (status == Status.Close)
			{
				return;
			}
			sequence.InitOrLoad("Close", false, -1)
				.MoveToXWithWait(this, positionMap[placement][Status.Close].x, 1f, EaseType.easeInOutCubic, LoopType.none)
				.Add(
					() =>
					{
						status = Status.Close;
					}
				)
				.Run();
		}
	}
}
