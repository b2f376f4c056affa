/*
 * A fixed sprite that reacts to one configured gesture. Each pointer down hides the finger hint
 * and clears the drag totals, and each drag event adds its delta to deltaX and deltaY. Once the
 * totals pass thresouldDragDistance in the required direction, DidDragFixedDecorationItem fires,
 * and further drags are ignored until the pointer is released. SingleTap items instead call
 * DidFingerUpDecorationItem on release. DisplayFingerNavigation creates the looping hint through
 * the decoration Container, and DestroySelfAndFingerNavigation removes both the hint and this
 * item.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion01.Decoration;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Decoration
{
	public class FixedSenderItem : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		/// <summary>
		/// Distance the hint travels for Down and Right, with each loop pass lasting one second.
		/// </summary>
		public const float FINGER_NAVIGATION_MOVE_DISTANCE = 200.0f;

		/// <summary>
		/// Bit flags, so combinations such as Left | Up get their own branch in OnDrag. BOTTOM,
		/// RightToLeft and LeftUpper share values with other members and therefore take the same
		/// branches.
		/// </summary>
		public enum Direction
		{
			Nothing		= 0,
			Up			= 1 << 0,
			Down		= 1 << 1,
			Right		= 1 << 2,
			Left		= 1 << 3,
			SingleTap	= 1 << 4,
			BOTTOM		= Down,
			RightToLeft	= Left,
			LeftUpper	= Left | Up,
			// Down past the threshold, then back up to where the drag began.
			SwipeDownAndUp	= Down | Up,
		}


		// 固定スプライトが大きくドラッグされた。指を離していいよ。
		public delegate void FixedDecorationItemDelegate(FixedSenderItem fixedDecorationItem);
		/// <summary>
		/// Fired from OnDrag when the gesture completes. isEnabled then blocks repeats until the
		/// pointer is released.
		/// </summary>
		public FixedDecorationItemDelegate DidDragFixedDecorationItem;
		/// <summary>
		/// Fired on release, and only for SingleTap items.
		/// </summary>
		public FixedDecorationItemDelegate DidFingerUpDecorationItem;

		// 所属するインデックス
		public int Identifier;

		// ユーザー操作について
		private bool isEnabled = true;
		/// <summary>
		/// These are drag totals since the last handled pointer down. Unity's delta y grows upward,
		/// so a downward drag makes deltaY negative.
		/// </summary>
		private float deltaX;
		private float deltaY;
		/// <summary>
		/// Set once deltaY falls below minus the threshold during a SwipeDownAndUp gesture, and
		/// cleared only on the next handled pointer down.
		/// </summary>
		private bool wentDown;

		// 上下左右どちらにドラッグされたとき反応するか
		public FixedSenderItem.Direction direction;

		// どの程度のドラッグで反応するか
		public float thresouldDragDistance;

		// 矢印ナビゲーション
		private FingerNavigation fingerNavigation;

		public override void Prepare ()
		{
			// 基本のPrepare
			base.Prepare ();

			// OnPrepare
			onPrepareDelegateList.Add(() =>
			{
				// Nothingだったらreturn false
				if (this.direction == Direction.Nothing) {
					return false;
				}

				return true;
			});
		}

		override public IEnumerator Perform()
		{
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());

			// add event handlers
			AddEventHandler(EventTriggerType.Drag, this.OnDrag);
			AddEventHandler(EventTriggerType.PointerUp, this.OnPointerUp);
			AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);

		}

		// 方向に対しての指を表示する。
		public void DisplayFingerNavigation() {
			// 指ナビゲーション
			sequence
				.InitOrLoad("FixedDecorationItem")
				.Add(() => {
					// The hint is created through the decoration Container rather than inside this
					// item, and it starts at this item's anchor and position.
					fingerNavigation = Container.instance.Instantiate<FingerNavigation>();
					fingerNavigation.anchor = this.anchor;
					fingerNavigation.position = this.position;

					switch (this.direction) {
						case Direction.Down:
							this.fingerNavigation.position = new Vector2(fingerNavigation.position.x, this.position.y);
							// Loops from the item's y down by 200, for example from y 300 to 100,
							// with each pass taking one second.
							fingerNavigation.MoveToY(this.position.y - FINGER_NAVIGATION_MOVE_DISTANCE, 1.0f, EaseType.linear, LoopType.loop);
							fingerNavigation.Display();
							break;
						case Direction.Right:
							this.fingerNavigation.position = new Vector2(this.position.x, fingerNavigation.position.y);
							// This adds the distance, so the hint moves right, matching the
							// drag direction.
							fingerNavigation.MoveToX(this.position.x + FINGER_NAVIGATION_MOVE_DISTANCE, 1.0f, EaseType.linear, LoopType.loop);
							fingerNavigation.Display();
							break;
						case Direction.SingleTap:
							// SingleTap pulses the hint from 1.2 times its size back to normal on
							// a loop. Directions without a case here create the hint without
							// calling Display, and OnDrag's default branch shows it later.
							fingerNavigation.scale = Vector3.one * 1.2f;
							fingerNavigation.ScaleTo(Vector3.one, 1.0f, EaseType.linear, LoopType.loop);
							fingerNavigation.Display();
							break;
					}
				})
				.Run();
		}

		// 2回目以降自身とfingerNavを破棄する
		public void DestroySelfAndFingerNavigation() {
			// finger navigation
			Destroy(fingerNavigation.gameObject);
			
			// delete self image
			Destroy(this.gameObject);
			
		}

		// ドラッグスタート
		protected void OnPointerDown(PointerEventData eventData) {
			// マルチタップの場合や指ナビがない場合は、何もしない。
			if (Input.touchCount > 1 || this.fingerNavigation == null) {
				// With several touches, or before DisplayFingerNavigation has run, the press is
				// ignored and deltaX, deltaY and wentDown keep their previous values.
				return;
			}

			// 指ナビを急いで撤去する。
			this.fingerNavigation.Hide();
			
			// deltaXYを初期化
			deltaX = 0.0f;
			deltaY = 0.0f;
			wentDown = false;
		}

		// ボタンを離した。
		protected void OnPointerUp(PointerEventData eventData) {
			// 有効だから戻して置く。
			this.isEnabled = true;

			// isEnabled is restored above for every direction, so a drag gesture can fire again on
			// the next press. Only SingleTap reports the release itself.
			switch (this.direction) {
				case Direction.SingleTap:
					if (this.DidFingerUpDecorationItem != null) {
						this.DidFingerUpDecorationItem(this);
					}
					break;
				default:
					break;
				}
				
		}


		// アイテムがドラッグされた。
		protected void OnDrag(PointerEventData eventData) {
			// 最大値を超えたら何もしない
			if (!isEnabled || alpha < 1.0f) {
				// Drags are ignored once the gesture has fired and while this item is not fully
				// opaque.
				return;
			}

			// 移動量を加算
			deltaX += eventData.delta.x;
			deltaY += eventData.delta.y;

			switch (this.direction) {
				// 下にドラッグされた。
				case Direction.Down:
				// Example with a threshold of 100: drag deltas of y -40 and then -70 give deltaY
				// -110, which is below -100, so the item fires on the second event.
				if (deltaY < -thresouldDragDistance) {
					isEnabled = false;
					DidDragFixedDecorationItem(this);
				}
				break;

				case Direction.Right:
				if (deltaX > thresouldDragDistance) {
					isEnabled = false;
					DidDragFixedDecorationItem(this);
				}
				break;

				// n字方向にドラッグされた。
				case Direction.Right | Direction.Down:
				// Both conditions must hold within one gesture: deltaX above the threshold and
				// deltaY below minus the threshold.
				if (deltaX > thresouldDragDistance && deltaY < -thresouldDragDistance) {
					isEnabled = false;
					DidDragFixedDecorationItem(this);
				}
				break;

				case Direction.Left:
				if (deltaX < -thresouldDragDistance) {
					isEnabled = false;
					DidDragFixedDecorationItem(this);
				}
				break;

				case Direction.Left | Direction.Up:
				// Left | Up needs deltaX below minus the threshold and deltaY above the threshold.
				if (deltaX < -thresouldDragDistance && deltaY > thresouldDragDistance) {
					isEnabled = false;
					DidDragFixedDecorationItem(this);
				}
				break;

				case Direction.Down | Direction.Up:
				// Example with a threshold of 100: a total of -120 sets wentDown. The item then
				// fires on the event that brings deltaY back to 0 or above, without needing to
				// pass any threshold upward.
				wentDown |= deltaY < -thresouldDragDistance;
				if (wentDown && deltaY >= 0f) {
					isEnabled = false;
					DidDragFixedDecorationItem(this);
				}
				break;

				case Direction.SingleTap:
					// そんな操作はないので何もしない
					break;

				// Other direction values reach this branch and show the hint again during the
				// drag, when fingerNavigation exists.
				default:
				// タップが始まったら指ナビを見せる。
				if (fingerNavigation != null) {
					fingerNavigation.Display();
				}
				break;
			}
		}
	}
}
