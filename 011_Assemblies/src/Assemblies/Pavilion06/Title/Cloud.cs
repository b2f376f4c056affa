/*
 * A drifting cloud that disappears when tapped or when its slow move ends. Preparation lowers its
 * starting y at random. Once the base Perform has run, Perform adds a tap handler, starts a
 * pulsing scale sequence and starts a slow move to x 1500 that ends in Destroy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Title
{
	public class Cloud : Image, IAssemblySprite
	{
		/// <summary>
		/// Set by whichever acts first, the tap handler or the move's end callback, so the other
		/// one skips its own Destroy call.
		/// </summary>
		private bool destroyFlag = false;

		public Cloud()
		{
		}

		public override void Prepare ()
		{
			base.Prepare ();

			// 準備用デリゲート
			onPrepareDelegateList.Add (() => {
				// ランダムでy方向にずらす処理を追加
				position = position + new Vector2(0, Random.Range(-250f, 0f));
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{	
			yield return StartCoroutine (base.Perform ());

			// タッチしたら消えるようにイベント追加
			this.AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);

			//大きくしたり小さくしたりを繰り返す
			this.sequence.InitOrLoad("Scaler", true)
				.ScaleToWithWait(this, Vector3.one * .95f, 1.75f, EaseType.linear, LoopType.none)
				.ScaleToWithWait(this, Vector3.one * 1.05f, 1.75f, EaseType.linear, LoopType.none)
				.Run();

			// ゆるやかに通り過ぎる
			this.sequence.InitOrLoad("Init")
				.MoveToXWithWait(this, 1500, Random.Range(10f, 30f), EaseType.linear, LoopType.none)
				.Add(() => {
					// タイムアウトしたら削除
					if (!destroyFlag) {
						destroyFlag = true;
						Destroy(this.gameObject);
					}
				})
				.Run();
		}

		/// <summary>
		/// タッチしたときこちらが反応
		/// </summary>
		private void OnPointerDown(PointerEventData eventData)
		{
			// さわれなくする
			eventReceivable = false;

			// ダブルタップで消えないようにフラグ処理
			if (destroyFlag) {
				return;
			}


			//なくなっていく
			ResourceLoader.instance.PlaySE ("Pavilion06/Common/SE_ng", true);
			// The fade to alpha 0.5 lasts 0.5 s, the same delay that the Destroy below waits, so
			// the object is removed as the fade ends.
			AlphaTo (.5f, .5f, EaseType.linear, LoopType.none);

			destroyFlag = true;
			Destroy (this.gameObject, .5f);
		}
	}
}
