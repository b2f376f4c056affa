/*
 * A small selectable vending machine for one slot. Once its index is set, Perform creates a small
 * number child with the same index. Tapping the machine makes that slot the Container's selection
 * unless Root is recording. DoVisible and DoInvisible fade the machine and its number together and
 * switch its input on or off.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class VendingMachineMini : Image, IAssemblySprite
	{
		public int index = -1;

		// 子
		private ImgNumberS imgNumber = null;


		public VendingMachineMini()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				// The value -1 means the creator has not assigned a slot yet, so preparation waits
				// for that.
				if( index == -1 )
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

			// 子生成
			imgNumber = Instantiate<ImgNumberS>();
			// The index is assigned after Instantiate returns; ImgNumberS refuses to prepare while
			// its index is still -1.
			imgNumber.index = index;

			// イベントハンドラ登録
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}


		// 表示して操作可能にする
		public void DoVisible()
		{
			// The child's alpha is set along with this one so the number never shows without its
			// machine. imgNumber exists only after Perform, so both methods need Perform to have
			// run.
			alpha = 1;
			imgNumber.alpha = 1;
			eventReceivable = true;
		}

		// 非表示にして操作不可にする
		public void DoInvisible()
		{
			alpha = 0;
			imgNumber.alpha = 0;
			eventReceivable = false;
		}

		// イベントハンドラ
		private void OnPointerDown(PointerEventData eventData)
		{
			// 録音中は変更しない
			if( Root.instance.isRecording )
			{
				// The selection is locked while Root reports a recording in progress, so a
				// recording keeps its slot.
				return;
			}

			ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_btn_select", true);
			// The zero-based index is stored directly as the Container's current selection.
			Container.instance.nowSelectionIndex = index;
		}
	}
}
