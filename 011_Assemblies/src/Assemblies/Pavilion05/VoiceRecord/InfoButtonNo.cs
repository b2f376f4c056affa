/*
 * Cancel button for the delete confirmation dialog. Once its parent InfoWindow is assigned, a
 * press plays the button sound and closes that window.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class InfoButtonNo : Image, IAssemblySprite
	{
		public InfoWindow parent = null;

		public InfoButtonNo()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				// InfoWindow assigns parent only after Instantiate returns, so this check waits
				// until that assignment has been made.
				if( parent == null )
				{
					return false;
				}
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


		// イベントハンドラ
		private void OnPointerDown(PointerEventData eventData)
		{
			ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_on", true);
			// Close stops playback and recording for the current slot and re-enables the recording
			// buttons, so cancelling leaves nothing running.
			parent.Close();
		}
	}
}
