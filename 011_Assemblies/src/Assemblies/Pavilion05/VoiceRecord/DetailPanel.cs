/*
 * Builds the detail screen for one recording slot and keeps a reference to its BackgroundButtons
 * so it can switch the recording buttons on and off. Prepare sizes the panel to the Container.
 * Perform logs a view event with the one-based slot number, creates the machine, number, help and
 * play-guide parts, and plays a prompt voice if the slot has no recording yet. Perform also
 * re-enables selection, makes a tap on the panel close any open dialog, and shows help on first
 * display.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class DetailPanel : Image, IAssemblySprite
	{
		/// <summary>
		/// Assigned only in Perform, so DoActivateAll and DoDeactivate need Perform to have reached
		/// that step.
		/// </summary>
		private BackgroundButtons backgroundButtons = null;

		public DetailPanel()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				// Both the layout size and the image size match the Container, so the panel covers
				// the whole container area.
				size = Container.instance.size;
				imageSize = Container.instance.size;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Google Analytics
			GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Record", Container.instance.nowSelectionIndex + 1);


			Instantiate<VendingMachine>();
			// The reference is kept because this panel forwards activation calls to it.
			backgroundButtons = Instantiate<BackgroundButtons>();
			Instantiate<ImgNumber>();
			Instantiate<ButtonHelp>();
			Instantiate<ButtonPlayGuide>();

			// 雰囲気
			if( !Root.instance.IsExistRecordedVoice(Container.instance.nowSelectionIndex) )
			{
				// The prompt plays only when Root reports no recording for the selected slot.
				ResourceLoader.instance.PlayVoice("Pavilion05/VoiceRecord/VO_vendingmachine_recording");
			}

			// 選択可能にする
			Container.instance.nowSelecting = false;

			// イベントハンドラ登録
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);


			// 未プレイならチュートリアルスタート
			if( DAO.Prefs.GameDataPavilion05.IsFirstDispVoiceRecordDetail() )
			{
				// The first-display check is stored in preferences, so help opens automatically
				// only on that first display.
				Container.instance.ShowHelp();
			}
		}

		// 録音ボタン達をアクティブ化
		public void DoActivateAll()
		{
			backgroundButtons.DoActivateAll();
		}

		// 録音ボタン達を非アクティブ化
		public void DoDeactivate(InfoWindow.Type type)
		{
			backgroundButtons.DoDeactivate(type);
		}

		// 録音・再生・消去確認ダイアログを閉じる
		public void CloseInfoWindow()
		{
			// The null check means a tap with no open dialog does nothing.
			if( GetComponentInChildren<InfoWindow>() != null )
			{
				GetComponentInChildren<InfoWindow>().Close();
			}
		}



		// イベントハンドラ
		private void OnPointerDown(PointerEventData eventData)
		{
			// ダイアログを閉じる
			CloseInfoWindow();
		}
	}
}
