/*
 * A modal dialog for recording, playback or deletion, built according to its Type. Perform adds an
 * icon and a text for every type; Delete also gets yes and no buttons, while Rec and Play get a
 * BarFrame. Opening sets Container.isShowingContents, and Close clears it, stops any playback or
 * recording for the current slot, re-activates the recording buttons and destroys the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class InfoWindow : Image, IAssemblySprite
	{
		/// <summary>
		/// None is the unset value; this window and each typed part refuse to prepare while their
		/// type is None.
		/// </summary>
		public enum Type
		{
			Rec,
			Play,
			Delete,
			None,
		}

		public Type type = Type.None;

		public InfoWindow()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				if( type == Type.None )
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


			//==============================================
			// 各パーツの生成
			var icon = Instantiate<InfoIcon>();
			// Each part receives the window's type right after creation, which is what its own
			// prepare check waits for.
			icon.type = type;
			var text = Instantiate<InfoText>();
			text.type = type;


			// 録音・再生か、消去かで使うパーツが違う
			if( type == Type.Delete )
			{
				var yesButton = Instantiate<InfoButtonYes>();
				yesButton.parent = this;
				// The yes button is only created for deletion, so its type is fixed to Delete.
				yesButton.type = InfoWindow.Type.Delete;

				var noButton = Instantiate<InfoButtonNo>();
				noButton.parent = this;
			}
			else
			{
				var barFrame = Instantiate<BarFrame>();
				// Rec and Play dialogs show a BarFrame instead of buttons, so they have no yes or
				// no button to close them.
				barFrame.type = type;
			}
			//==============================================

			// 子供ではないので必要
			Container.instance.isShowingContents = true;

			// イベントハンドラ登録
			AddEventHandler(
				EventTriggerType.PointerDown,
				delegate (PointerEventData eventData) {
					// ボタン無効化用
				}
			);
		}

		// イベントハンドラ
		public void Close()
		{
			// Cleared first so the Container no longer treats content as shown while the rest of
			// Close runs.
			Container.instance.isShowingContents = false;

			// 継続したアクションを中断
			Root.instance.StopPlaying();
			// Both stops are called regardless of which dialog type is open, so Close works the
			// same for Rec, Play and Delete.
			Root.instance.StopRecord(Container.instance.nowSelectionIndex);

			// 録音ボタン達を有効化
			Container.instance.DoActivateAll();

			// Destruction comes last, after the shared state has been reset.
			Destroy(gameObject);
		}
	}
}
