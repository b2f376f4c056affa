/*
 * Confirm button for the delete dialog. A press plays the button sound, asks the Container to
 * delete, then closes the parent InfoWindow. The type and parent fields must both be set before
 * preparation succeeds.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class InfoButtonYes : Image, IAssemblySprite
	{
		public InfoWindow parent = null;
		public InfoWindow.Type type = InfoWindow.Type.None;

		public InfoButtonYes()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				// Both fields are set by InfoWindow after Instantiate, so this check fails until
				// both are set; the press handler itself never reads type.
				if( type == InfoWindow.Type.None )
				{
					return false;
				}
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
			// Deletion is requested before Close, so it happens before Close stops playback and
			// re-activates the buttons.
			Container.instance.DoDelete();
			parent.Close();
		}
	}
}
