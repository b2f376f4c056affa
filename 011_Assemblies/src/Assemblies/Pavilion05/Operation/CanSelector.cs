/*
 * Holds a horizontal strip of Can items built from the model's can list and scrolls it along x in
 * steps of 1600, kept between -4400 and 4400. Perform creates one Can per model entry, and
 * GameStart later lets each Can receive events. MoveLeft and MoveRight share the sequence name
 * "Move", so a step is refused while that sequence exists. MoveScroll takes a drag delta from
 * CanSelectorBackground and checks it against the same limits.
 */
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion05.Entity;
using UnityEngine;
using UnityEngine.EventSystems;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// CanSelectorのクラス.
	/// </summary>
	public class CanSelector : Rect
	{
		/// <summary>
		/// 左端の上限
		/// </summary>
		private const int MAX_LEFT = 4400;

		/// <summary>
		/// 右端の上限
		/// </summary>
		private const int MAX_RIGHT = -4400;

		/// <summary>
		/// 一回の移動量
		/// </summary>
		private const int ADJUST_VALUE = 1600;

		/// <summary>
		/// 商品リストInfo
		/// </summary>
		private List<Can> canList = new List<Can>();

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			// The delegate always reports ready, so this object adds no precondition of its own.
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// One Can child is created per model entry in list order, and each one keeps that
			// entry as its canType.
			foreach (Models.Pavilion05.Entity.Can can in Models.Pavilion05.Operation.canList)
			{
				Can instCan = Instantiate<Can>();
				instCan.canType = can;
				canList.Add(instCan);
			}
		}

		/// <summary>
		/// ゲームをスタートする.
		/// </summary>
		public void GameStart()
		{
			foreach (Can can in canList)
			{
				// Cans only become interactive here, which Container triggers once the start label
				// has been shown.
				can.eventReceivable = true;
			}
		}

		/// <summary>
		/// リストを左にスクロール
		/// </summary>
		public void MoveLeft()
		{
			// A press is ignored while a "Move" sequence exists; the 0.3 s wait outlasts the 0.25
			// s tween.
			if (sequence.Exists("Move"))
			{
				return;
			}

			// A full step would pass the left limit, so the strip moves only the remaining
			// distance; for example, x = 3200 gives 3200 + 1600 = 4800 > 4400, so it moves by 1200
			// and lands on 4400.
			if ((position.x + ADJUST_VALUE) > MAX_LEFT)
			{
				sequence.InitOrLoad("Move").Add(() =>
				{
					ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_move");
					MoveByX(MAX_LEFT - position.x, 0.25f, EaseType.easeOutSine, LoopType.none);
				}).Wait(0.3f).Run();
			}
			else
			{
				sequence.InitOrLoad("Move").Add(() =>
				{
					ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_move");
					MoveByX(ADJUST_VALUE, 0.25f, EaseType.easeOutSine, LoopType.none);
				}).Wait(0.3f).Run();
			}
		}

		/// <summary>
		/// リストを右にスクロール
		/// </summary>
		public void MoveRight()
		{
			if (sequence.Exists("Move"))
			{
				return;
			}

			// This mirrors MoveLeft; for example, x = -3200 gives -4800 < -4400, so it moves by
			// -1200 to -4400.
			if ((position.x - ADJUST_VALUE) < MAX_RIGHT)
			{
				sequence.InitOrLoad("Move").Add(() =>
				{
					ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_move");
					MoveByX(MAX_RIGHT - position.x, 0.25f, EaseType.easeOutSine, LoopType.none);
				}).Wait(0.3f).Run();
			}
			else
			{
				sequence.InitOrLoad("Move").Add(() =>
				{
					ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_move");
					MoveByX(-ADJUST_VALUE, 0.25f, EaseType.easeOutSine, LoopType.none);
				}).Wait(0.3f).Run();
			}
		}

		/// <summary>
		/// ドラック処理
		/// </summary>
		/// <param name="delta">移動量</param>
		public void MoveScroll(float delta)
		{
			// A negative delta is a rightward drag; it is rejected when x + delta would fall below
			// -4400, for example x = -4000 with delta -500.
			if (delta < 0)
			{
				// Right
				if ((position.x + delta) < MAX_RIGHT)
				{
					return;
				}
			}

			if (delta > 0)
			{
				// Left
				if ((position.x + delta) > MAX_LEFT)
				{
					return;
				}
			}
		}
	}
}
