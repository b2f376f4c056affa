/*
 * The tutorial card. Perform plays the start voice, creates a close button, and registers empty
 * pointer and drag handlers so touches do not reach the screen underneath. A click anywhere on the
 * card is forwarded to the close button. After 0.5 s the card slides by 1500 on the Y axis over
 * one second. Hide shrinks it to zero and returns the duration so the parent can delay its
 * destruction.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class TutorialImage : Image, IAssemblySprite
	{
		public TutorialImage()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				return true;
			});
		}

		// アセットバンドル変更版
		public override IEnumerator Perform()
		{
			// スプライト生成
			yield return StartCoroutine(base.Perform());

			// ボイス
			ResourceLoader.instance.PlayVoice("Pavilion05/VoiceRecord/VO_vendingmachine_start");

			// The button is kept in a local variable so the click handler below can call its close
			// handler.
			var buttonClose = Instantiate<TutorialButtonClose>();

			// イベントハンドラ登録
			AddEventHandler(
				EventTriggerType.PointerDown,
				delegate (PointerEventData eventData) {
					// 下のイベントを反応しないようにするためのトンネル
				});
			// This handler and the following empty handlers only absorb their events, so nothing
			// underneath reacts while the card is shown.
			AddEventHandler(
				EventTriggerType.PointerUp,
				delegate (PointerEventData eventData) {
					// 下のイベントを反応しないようにするためのトンネル
				});
			AddEventHandler(
				EventTriggerType.PointerClick,
				delegate (PointerEventData eventData) {
					// Clicking the card behaves exactly like pressing the close button.
					buttonClose.OnPointerDown(eventData);
				}
			);
			AddEventHandler(
				EventTriggerType.Drag,
				delegate (PointerEventData eventData) {
					// 下のイベントを反応しないようにするためのトンネル
				});
			AddEventHandler(
				EventTriggerType.BeginDrag,
				delegate (PointerEventData eventData) {
					// 下のイベントを反応しないようにするためのトンネル
				});
			AddEventHandler(
				EventTriggerType.EndDrag,
				delegate (PointerEventData eventData) {
					// 下のイベントを反応しないようにするためのトンネル
				});

			// The move starts after a 0.5 s wait, and the card travels 1500 units on Y over one
			// second with an easeOutBack overshoot.
			sequence.InitOrLoad("Init")
					.Wait(0.5f)
					.MoveByYWithWait(this, 1500, 1, EaseType.easeOutBack)
					.Run();
		}

		public float Hide()
		{
			// The returned duration lets TutorialParent destroy itself after the shrink ends; here
			// it is one second.
			float time = 1;
			ScaleTo(UnityEngine.Vector3.zero, time, EaseType.easeInBack);
			return time;
		}

	}

}
