/*
 * Runs the Pavilion05 Operation scene as a single instance that other objects reach through
 * Container.instance. It loads assets, then builds the background, the vending machine and the
 * trash. Its public methods are stage steps called from other objects: the machine opens, can
 * icons and the timed refill game start, cans are released into the chosen slot until every slot
 * is full, and then come closing, cleaning and the customer. The shared state is nowActiveSlot,
 * which is set from outside and used up by ReleaseCan, and isFillCompleted, which CheckSlot sets
 * to block further releases. Customer, created in FinishCleaning, calls ShowBackgroundFinish and
 * FinishOperation.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// Containerのクラス.
	/// </summary>
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// _instance
		/// </summary>
		private static Container _instance = null;

		/// <summary>
		/// _insertionSlotList
		/// </summary>
		private List<InsertionSlot> _insertionSlotList = new List<InsertionSlot>();

		/// <summary>
		/// 自動販売機
		/// </summary>
		private VendingMachine vendingMachine;

		/// <summary>
		/// 自動販売機背景
		/// </summary>
		private VendingMachineBack vendingMachineBack;

		/// <summary>
		/// CanSelectorBackground
		/// </summary>
		private CanSelectorBackground canSelectorBackground;

		/// <summary>
		/// お掃除用の雑巾
		/// </summary>
		private ImgDustCloth imgDustCloth;

		/// <summary>
		/// 補充が終わったかどうか
		/// </summary>
		private bool isFillCompleted = false;

		/// <summary>
		/// 現在選んでいるスロット
		/// </summary>
		public InsertionSlot nowActiveSlot = null;

		/// <summary>
		/// タイマー
		/// </summary>
		private TimerPanel timer;

		/// <summary>
		/// エンド表示
		/// </summary>
		private LabelParent endPanel;

		/// <summary>
		/// Gets the insertion slot list.
		/// </summary>
		/// <value>The insertion slot list.</value>
		public List<InsertionSlot> insertionSlotList
		{
			get
			{
				return _insertionSlotList;
			}
		}

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <value>The instance.</value>
		public static Container instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// Awake this instance.
		/// </summary>
		public override void Awake()
		{
			// The static reference is set in Awake, so a later Awake on another Container replaces
			// it.
			_instance = this;
		}

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		public override void Prepare()
		{
			AddPrepareSpriteSheet("Pavilion05/Operation/Parts01");
			AddPrepareRawImage("Common/blank");
			AddPrepareRawImage("Pavilion05/Common/anim_mask");
			AddPrepareRawImage("Pavilion05/Operation/bg");
			// vender_open is marked protected from removal here, and PrepareCleaning clears that
			// flag again.
			ResourceLoader.instance.SetRawImageRemoveProtectionByName("Pavilion05/Operation/vender_open", true);
			AddPrepareRawImage("Pavilion05/Operation/vender_close");
			AddPrepareRawImage("Pavilion05/Operation/vender_open");

			AddPrepareAudioItem("Pavilion05/Operation/VO_map_02");
			AddPrepareAudioItem("Pavilion05/Operation/SE_charge");
			base.Prepare();
			onPrepareDelegateList.Add(() =>
				{
					// Escape is bound on key-up to the back-to-title confirmation once preparation
					// runs.
					Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
					return true;
				});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// The model is initialized before any child is created, because CanSelector reads its
			// canList and Customer reads its customerType.
			Models.Pavilion05.Operation.instance.Initialize();
			Instantiate<AnimMask>();

			GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Operation:Start", 0);
			ResourceLoader.instance.PlayBGM("Pavilion05/Common/BGM_PelveZa_mainbgm");
			Instantiate<Background>();
			vendingMachine = Instantiate<VendingMachine>();

			Instantiate<ImgTrash>();
			sequence.InitOrLoad("Init").Wait(0.5f).PlayVoice("Pavilion05/Operation/VO_map_02").Run();
		}

		/// <summary>
		/// 自動販売機のフラットを開く演出
		/// </summary>
		public void OpenVendingMachine()
		{
			// The flap animation plays, then 2.05 s pass, then the sequence waits until no voice
			// is playing before the opening BackBlack appears.
			sequence.InitOrLoad("OpenVendingMachine").Add(() =>
			{
				vendingMachine.OpenVendingMachine();
			}).Wait(2.05f).WaitForResult(() =>
			{
				return (ResourceLoader.instance.IsPlayingVoice() == false);
			}).Add(() =>
			{
				Instantiate<BackBlack>().mode = BackBlack.Mode.Open;
			}).Run();
		}

		/// <summary>
		/// 商品アイコンを表示する
		/// </summary>
		public void ShowCanIcons()
		{
			// The selector background must exist before GameStart, because GameStart's sequence
			// later calls canSelectorBackground.GameStart.
			vendingMachineBack = Instantiate<VendingMachineBack>();

			canSelectorBackground = Instantiate<CanSelectorBackground>();

			vendingMachine.ShowIcons();

			GameStart();
		}

		/// <summary>
		/// ゲームをスタートする
		/// </summary>
		private void GameStart()
		{
			timer = Instantiate<TimerPanel>();
			// The timeline runs: 1 s, the door voice, 1 s, the end of that voice, the start voice,
			// 3 s, the Start label, 2 s, and only then are the cans enabled and the timer started.
			sequence.InitOrLoad("GameStart").Wait(1).PlayVoice("Pavilion05/Operation/VO_replenish_door_open").Wait(1.0f).WaitForFinishPlayVoice().PlayVoice("Pavilion05/Operation/VO_replenish_game_start").Wait(3.0f).Add(() =>
			{
				Instantiate<LabelParent>().type = LabelParent.Type.Start;
			}).Wait(2f).Add(() =>
			{
				canSelectorBackground.GameStart();
				timer.StartTimer();
			}).Run();
		}

		/// <summary>
		/// 満タンカウントをチェック
		/// </summary>
		/// <returns>満タン数</returns>
		public int CheckFullCount()
		{
			// Counts slots whose isFull is set; for example, 3 full slots out of 5 returns 3, and
			// an empty list returns 0.
			int fullCount = 0;
			foreach (InsertionSlot slot in _insertionSlotList)
			{
				if (slot.isFull)
				{
					fullCount++;
				}
			}

			return fullCount;
		}

		/// <summary>
		/// 商品の位置からのリリース処理
		/// </summary>
		/// <returns><c>true</c>成功, <c>false</c>失敗.</returns>
		public bool ReleaseCan(Can can)
		{
			// Releases are refused after completion or when no slot is selected.
			if (isFillCompleted == true || nowActiveSlot == null)
			{
				return false;
			}

			bool result = nowActiveSlot.AppendCan(can.canType);
			// The selection is cleared whatever AppendCan returns, so each chosen slot takes at
			// most one attempt.
			nowActiveSlot = null;
			return result;
		}

		/// <summary>
		/// ゲームクリアチェック
		/// </summary>
		public void CheckSlot()
		{
			// The loop returns at the first slot that isn't full; an empty list passes straight
			// through and counts as complete.
			foreach (InsertionSlot slot in _insertionSlotList)
			{
				if (!slot.isFull)
				{
					return;
				}
			}

			isFillCompleted = true;
			timer.Stop();

			canSelectorBackground.GameEnd();

			// endPanel is only assigned 1 s into this sequence, and GameEnd destroys it, so
			// GameEnd needs this step to have run.
			sequence.InitOrLoad("SlotComplete").Wait(1.0f).Add(() =>
			{
				Instantiate<ParticleKiraKiraBig>();
				ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_vending_workfinish");
				endPanel = Instantiate<LabelParent>();
				endPanel.type = LabelParent.Type.End;
			}).Run();
		}

		/// <summary>
		/// ゲームを終了する
		/// </summary>
		public void GameEnd()
		{
			// endPanel and timer are destroyed at once; the slots and the selector background are
			// destroyed 0.5 s after the closing BackBlack appears.
			Destroy(endPanel.gameObject);
			Destroy(timer.gameObject);
			sequence.InitOrLoad("CloseVendingMachine").Add(() =>
			{
				Instantiate<BackBlack>().mode = BackBlack.Mode.Close;
			}).Wait(0.5f).Add(() =>
			{
				// Destroying the selector background runs its OnDestroy, which also destroys both
				// arrows.
				Destroy(canSelectorBackground.gameObject);
				foreach (InsertionSlot slot in insertionSlotList)
				{
					Destroy(slot.gameObject);
				}
			}).Run();
		}

		/// <summary>
		/// 自動販売機のフラットを閉じる演出
		/// </summary>
		public void CloseVendingMachine()
		{
			// vendingMachineBack comes from ShowCanIcons, so this step needs that one to have run
			// first.
			vendingMachine.PrepareCloseVendingMachine();
			Destroy(vendingMachineBack.gameObject);
		}

		/// <summary>
		/// お掃除の用意
		/// </summary>
		public void PrepareCleaning()
		{
			// This lifts the removal protection that Prepare set on vender_open.
			ResourceLoader.instance.SetRawImageRemoveProtectionByName("Pavilion05/Operation/vender_open", false);
			imgDustCloth = Instantiate<ImgDustCloth>();
			ResourceLoader.instance.PlayVoice("Pavilion05/Operation/VO_replenish_clean_start");
		}

		/// <summary>
		/// お掃除が終わった時の演出
		/// </summary>
		public void FinishCleaning()
		{
			sequence.InitOrLoad("FinishCleaning").Add(() =>
			{
				ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_clean");
				ResourceLoader.instance.PlayVoice("Pavilion05/Operation/VO_replenish_clean_end");
				Destroy(imgDustCloth.gameObject);
				Instantiate<ParticleKiraKira>();
				// The customer sheet name comes from customerType, for example 5 gives
				// "Pavilion05/Operation/Customer5"; Customer builds the same name 6.05 s later,
				// when it is created.
				ResourceLoader.instance.PrepareSpriteSheet(ZennoVik.StringExtension.Sprintf("Pavilion05/Operation/Customer{0}", Models.Pavilion05.Operation.instance.customerType));
			}).Wait(5.05f).Wait(1.0f).Add(() =>
			{
				ResourceLoader.instance.PlayBGM("Pavilion05/Common/BGM_PelveZa_mainbgm");
				Instantiate<Customer>();
			}).Run();
		}

		/// <summary>
		/// 売り切れの背景を表示
		/// </summary>
		public void ShowBackgroundFinish()
		{
			ResourceLoader.instance.StopBGM();
			Instantiate<BackgroundFinish>();
		}

		/// <summary>
		/// オペレーションを終了する
		/// </summary>
		public void FinishOperation()
		{
			// Stamina is used and logged before the mission record is updated.
			GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Mission:UseStamina", 0);
			DAO.Prefs.GameDataPavilion05.UseStamina();
			GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Operation:Finish", 0);

			// The 2D camera is returned to the origin before control passes to the map container.
			Root.currentRoot.camera2D.transform.position = Vector3.zero;
			Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;

			// Records the first of Operation1 or Operation2 that is not yet cleared; for example,
			// with only Operation1 cleared, Operation2 is stored, and once both are cleared
			// Operation3 is stored each time.
			if (!DAO.Prefs.GameDataPavilion05.GetClearedMission().Contains((int)Models.Pavilion05.Map.MissionNo.Operation1))
			{
				DAO.Prefs.GameDataPavilion05.PutClearedMission(Models.Pavilion05.Map.MissionNo.Operation1);
				Models.Pavilion05.Map.instance.nowClearedMissonNo = Models.Pavilion05.Map.MissionNo.Operation1;
			}
			else if (!DAO.Prefs.GameDataPavilion05.GetClearedMission().Contains((int)Models.Pavilion05.Map.MissionNo.Operation2))
			{
				DAO.Prefs.GameDataPavilion05.PutClearedMission(Models.Pavilion05.Map.MissionNo.Operation2);
				Models.Pavilion05.Map.instance.nowClearedMissonNo = Models.Pavilion05.Map.MissionNo.Operation2;
			}
			else
			{
				DAO.Prefs.GameDataPavilion05.PutClearedMission(Models.Pavilion05.Map.MissionNo.Operation3);
				Models.Pavilion05.Map.instance.nowClearedMissonNo = Models.Pavilion05.Map.MissionNo.Operation3;
			}

			Root.instance.ToggleContainer<Assemblies.Pavilion05.Map.Container, Assemblies.Pavilion05.Operation.Container>();
		}
	}
}
