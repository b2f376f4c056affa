/*
 * A full-screen holder for the tutorial. Perform creates the microphone variant or the normal
 * TutorialImage, depending on isMicrophoneTutorial. It absorbs pointer and drag events with empty
 * handlers so the screen beneath stays inert. Hide starts the image's shrink animation and
 * destroys this holder once that animation has finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class TutorialParent : Image, IAssemblySprite
	{
		// インナー
		private TutorialImage image = null;

		// プロパティ
		public bool isMicrophoneTutorial = false;

		public TutorialParent()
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


			// The flag must be set before Perform runs, because it is read only here.
			if( isMicrophoneTutorial )
			{
				image = Instantiate<TutorialImageMicrophoneAndroid>();
			}
			else
			{
				image = Instantiate<TutorialImage>();
			}

			// イベントハンドラ登録
			AddEventHandler(
				EventTriggerType.PointerDown,
				delegate (PointerEventData eventData) {
					// 下のイベントを反応しないようにするためのトンネル
				});
			// No click handler is registered on this holder, so clicks reach the close path only
			// through the image or its button.
			AddEventHandler(
				EventTriggerType.PointerUp,
				delegate (PointerEventData eventData) {
					// 下のイベントを反応しないようにするためのトンネル
				});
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
		}

		public void Hide()
		{
			// Destruction is delayed by the image's hide time plus 0.05 s, for example 1 + 0.05 =
			// 1.05 s. The image is only assigned in Perform, so Hide needs Perform to have created
			// it.
			Destroy(gameObject, image.Hide() + 0.05f );
		}

	}

}
