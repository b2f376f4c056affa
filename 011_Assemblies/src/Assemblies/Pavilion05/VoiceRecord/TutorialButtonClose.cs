/*
 * Close button of the tutorial overlay. A press disables further input, plays the button sound and
 * stops the tutorial voice, then plays a short elastic scale bounce before asking the Container to
 * hide the tutorial. TutorialImage also calls the press handler directly for clicks on the
 * tutorial image.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class TutorialButtonClose : Image, IAssemblySprite
	{
		public TutorialButtonClose()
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

			// イベントハンドラ登録
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		/// <summary>
		/// Public so TutorialImage can forward clicks on the whole tutorial image to this same
		/// close path.
		/// </summary>
		public void OnPointerDown(PointerEventData eventData)
		{
			// Input is turned off first so repeated taps during the one-second animation cannot
			// start the close sequence again.
			eventReceivable = false;
			ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_on", true);
			// Stops the tutorial voice that TutorialImage starts when it appears.
			ResourceLoader.instance.StopVoice();

			// The button first snaps to 0.8 scale, then eases back to 1 over one second with an
			// elastic curve; HideTutorial runs only after that wait.
			sequence.Init("Close")
					.Add(() => {
						scale = UnityEngine.Vector3.one * 0.8f;
					})
					.ScaleToWithWait(this, UnityEngine.Vector3.one, 1F, EaseType.easeOutElastic)
					.Add(() => {
						Container.instance.HideTutorial();
					})
					.Run();
		}

	}

}
