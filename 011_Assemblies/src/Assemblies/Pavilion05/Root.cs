/*
 * Pavilion root and singleton, set in Awake, that opens on the title container and manages six
 * recorded-voice slots as well as back navigation. Recording items are created lazily per slot and
 * kept in a map, and each lookup also makes that item the current one that isRecording reads. A
 * back-key lock, held from the start of a recording until after its save, stops Update from
 * forwarding key events. Confirmation dialogs either switch containers or leave for the main
 * scene.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assemblies.Common.Transition;
using Assemblies.Pavilion05;
using ZennoVik.Assemblies.Components;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion05
{
	public class Root : TransitionRoot<Assemblies.Common.Transition.Container>
	{
		/// <summary>
		/// Recorded voices play on the audio source with this name, and StopPlaying stops that same
		/// source.
		/// </summary>
		const string AUDIO_SOURCE_NAME = "Recorded";

		static Root _instance = null;

		/// <summary>
		/// Maps a slot index to its recording item; GetRecordableAudioItem creates entries and
		/// DoDelete drops them.
		/// </summary>
		Dictionary<int, RecordableAudioItem> _recordableAudioItemMap = new Dictionary<int, RecordableAudioItem>();

		public const int RECORD_TIME = 5; // 録音時間
		private RecordableAudioItem _currentRecordableAudioItem;
		/// <summary>
		/// While true, Update skips key events. DoRecord and SetBackRock set it, and only the
		/// post-save callback in DoRecord clears it.
		/// </summary>
		private bool _backRock = false;

		private UnityEngine.AudioSource audioSource
		{
			get
			{
				// Looked up on every access; the properties below guard against a null result.
				return ResourceLoader.instance.GetAudioSource(AUDIO_SOURCE_NAME);
			}
		}
		public bool isRecording
		{
			get
			{
				return null != _currentRecordableAudioItem && _currentRecordableAudioItem.isRecording;
			}
		}
		public bool isPlayingAudio
		{
			get
			{
				return null != audioSource && audioSource.isPlaying;
			}
		}
		public float playingAudioLength
		{
			get
			{
				if (null != audioSource && null != audioSource.clip)
				{
					return audioSource.clip.length;
				}
				// With no source or no clip the length is reported as 0.
				return 0;
			}
		}

		public void SetBackRock()
		{
			_backRock = true;
		}

		public static Root instance
		{
			get
			{
				return _instance;
			}
		}

		public void Update()
		{
			if (!_backRock)
			{
				keyEventManager.InvokeKeyEvent();
			}
		}

		public override void Awake()
		{
			base.Awake();

			_instance = this;
		}

		public override void Prepare()
		{
			base.Prepare();

			// Before any container switch, music and voice playback are stopped so that sound does
			// not carry over to the next screen.
			onBeforeToggleContainerDelegate = () =>
			{
				ResourceLoader.instance.StopBGM();
				StopPlaying();
				return 0;
			};
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Utility.API.SendCountPlay(517);

			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Launch, "Pavilion:05", 0);

			ShowContainer<Title.Container>();
		}

		/// <summary>
		/// 録音された声が存在しているかどうかを返却します
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public bool IsExistRecordedVoice(int index)
		{
			// A slot's recording is looked up by VendingMachine plus the index, for example
			// VendingMachine3 for slot 3.
			return RecordableAudioItem.ExistRecordedAudio("VendingMachine{0}".Sprintf(index));
		}

		/// <summary>
		/// 録音された声を準備します
		/// </summary>
		public void PrepareRecordedVoice()
		{
			List<int> existRecordedVoice = new List<int>();
			// Slots run from 0 to 5; only slots that hold a saved recording are handed to the
			// loader.
			for (int i = 0; i < 6; i++)
			{
				if (IsExistRecordedVoice(i))
				{
					existRecordedVoice.Add(i);
				}
			}

			foreach (int index in existRecordedVoice)
			{
				ResourceLoader.instance.PrepareAudioItem(GetRecordableAudioItem(index));
			}
		}

		/// <summary>
		/// 録音された声が準備済みかどうかを返却します
		/// </summary>
		/// <returns></returns>
		public bool IsPreparedRecordedVoice()
		{
			// Only items already in the map are checked, so an empty map reports true.
			foreach (KeyValuePair<int, RecordableAudioItem> item in _recordableAudioItemMap)
			{
				if (!item.Value.hasCompleteLoad)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 指定した番号に対して、録音された声を再生します
		/// 存在しないときはサンプルボイスを再生します
		/// </summary>
		/// <param name="index"></param>
		public void PlayRecordedVoice(int index, bool forcePlayRecordedVoice = false)
		{
			if (IsExistRecordedVoice(index))
			{
				ResourceLoader.instance.Play(GetRecordableAudioItem(index), AUDIO_SOURCE_NAME, false, false);
			}
			else
			{
				List<int> existRecordedVoice = new List<int>();
				for (int i = 0; i < 6; i++)
				{
					if (IsExistRecordedVoice(i))
					{
						existRecordedVoice.Add(i);
					}
				}

				// With no recording in this slot, the sample for index+1 plays (slot 2 plays
				// VO_sample3). When forced and at least one other slot has a recording, a random
				// recorded slot plays instead.
				if (!forcePlayRecordedVoice || existRecordedVoice.Count == 0)
				{
					ResourceLoader.instance.PlayVoice("Pavilion05/VoiceRecord/VO_sample{0}".Sprintf(index + 1));
				}
				else
				{
					// The integer Random.Range excludes its upper bound, so the pick is always a
					// valid list position.
					ResourceLoader.instance.Play(GetRecordableAudioItem(existRecordedVoice[UnityEngine.Random.Range(0, existRecordedVoice.Count)]), AUDIO_SOURCE_NAME, false, false);
				}
			}
		}

		/// <summary>
		/// 録音された声の再生を停止します
		/// </summary>
		public void StopPlaying()
		{
			ResourceLoader.instance.Stop(AUDIO_SOURCE_NAME);
		}

		/// <summary>
		/// 録音を停止します
		/// </summary>
		/// <param name="index"></param>
		public void StopRecord(int index)
		{
			// isRecording checks the current item, which is the last slot looked up and not
			// necessarily index.
			if (isRecording)
			{
				GetRecordableAudioItem(index).RecordStop();
			}
		}

		/// <summary>
		/// 録音を保存して終了します
		/// </summary>
		/// <param name="index"></param>
		public void DoRecord(int index)
		{
			// The back key stays locked from here until 1 s after the save finishes.
			_backRock = true;
			GetRecordableAudioItem(index).onBeforeSave = delegate (RecordableAudioItem instance)
			{
				UI.ShowSpinner("ほぞんちゅう...");
			};
			GetRecordableAudioItem(index).onAfterSave = delegate (RecordableAudioItem instance)
			{
				sequence.InitOrLoad("HideSpinner").Wait(1.0f)
				.Add(() =>
				{
					UI.HideSpinner();
					_backRock = false;
				})
				.Run();
			};
			// The save callbacks are attached before recording starts, so they are in place when
			// saving begins.
			GetRecordableAudioItem(index).RecordStart();
		}

		/// <summary>
		/// 録音音声を削除して終了します
		/// </summary>
		/// <param name="index">Index.</param>
		public void DoDelete(int index)
		{
			if (IsExistRecordedVoice(index))
			{
				GetRecordableAudioItem(index).Delete();

				// Removing the entry makes the next lookup create a fresh item for this slot.
				_recordableAudioItemMap.Remove(index);
				
			}
		}

		/// <summary>
		/// 確認の BG　を表示
		/// はい ＞Title!
		/// いいえ＞BG閉じる
		/// </summary>
		/// <returns></returns>
		public bool ConfirmBack<T1, T2> (ZennoVik.Assemblies.Core.Rect parent = null, ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate positiveButtonDelegateAdditive = null) where T1 : ZennoVik.Assemblies.Core.Container where T2 : ZennoVik.Assemblies.Core.Container
		{
			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Pause", 0);

			var dialogMessage = I18N.GetString("Dialog.BackToTitle.Message");
			var dialogTitle = I18N.GetString("Dialog.BackToTitle.Title");
			var buttonPositiveText = I18N.GetString("Dialog.BackToTitle.ButtonPositive");
			var buttonNegativeText = I18N.GetString("Dialog.BackToTitle.ButtonNegative");

			var positiveButtonDelegateInternal = new ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate
			(
				() =>
				{
					ResourceLoader.instance.StopSE();
					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Pause:Positive", 0);
					ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_on");
					// If the extra delegate returns true, it has handled the tap and the container
					// toggle is skipped.
					if (null != positiveButtonDelegateAdditive && positiveButtonDelegateAdditive())
					{
						return true;
					}
					ToggleContainer<T1, T2>();
					return true;
				}
			);

			var negativeButtonDelegate = new ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate
			(
				() =>
				{
					ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_on");
					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Pause:Negative", 0);
					HideContainer<ZennoVik.UI.Dialog.Container>();
					return true;
				}
			);

			var dialogBackgroundColor = Color.black;
			// The two buttons run the delegates above, and the method returns true in every case.
			UI.ShowDialog(dialogMessage, dialogTitle, buttonPositiveText, buttonNegativeText, positiveButtonDelegateInternal, negativeButtonDelegate, null, dialogBackgroundColor, 0.75f, 60, 75, 60, null, null, null, null, TextAnchor.MiddleCenter, false, true, parent);
			return true;
		}

		/// <summary>
		/// 確認の BG　を表示
		/// はい ＞Title!
		/// いいえ＞BG閉じる
		/// </summary>
		/// <returns></returns>
		public bool ConfirmBackToTitle<T>() where T : ZennoVik.Assemblies.Core.Container
		{
			// T1 is fixed to the title container, so confirming switches back to the title.
			return ConfirmBack<Title.Container, T>();
		}
		public bool ConfirmBackToTitle<T>(ZennoVik.Assemblies.Core.Rect parent, ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate positiveButtonDelegateAdditive) where T : ZennoVik.Assemblies.Core.Container
		{
			return ConfirmBack<Title.Container, T>(parent, positiveButtonDelegateAdditive);
		}

		public bool PerformBackToMainScene()
		{
			// Sets the main scene's launch mode to Menu before loading the main project.
			SingletonMonoBehaviour<Models.Main.Top>.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
			JalsaTia.Legacy.Common.PavilionLoader.Load(JalsaTia.Common.Projects.Application.Enumerates.ProjectName.Main);
			return true;
		}

		RecordableAudioItem GetRecordableAudioItem(int index)
		{
			// A new item, created with RECORD_TIME, replaces a missing entry, a null entry, or one
			// whose delete has completed.
			if (!_recordableAudioItemMap.ContainsKey(index) || null == _recordableAudioItemMap[index] || _recordableAudioItemMap[index].hasCompleteDelete)
			{
				_recordableAudioItemMap[index] = RecordableAudioItem.CreateInstance("VendingMachine{0}".Sprintf(index), RECORD_TIME);
			}

			// Every lookup, including those for playback or deletion, makes this item the current
			// one that isRecording checks.
			_currentRecordableAudioItem = _recordableAudioItemMap[index];

			return _recordableAudioItemMap[index];
		}
	}
}
