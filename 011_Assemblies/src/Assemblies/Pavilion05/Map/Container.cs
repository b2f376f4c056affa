/*
 * Runs the map scene. Prepare queues the map sprite sheet and image, registers an Escape handler
 * and waits until the recorded voice is ready. Perform then plays the BGM, opens either the
 * tutorial or the mission dialog, and builds the background and the car, with the 2D camera
 * parented to the car. StartMission plays one of five mission animations through named sequences
 * and then calls FinishMission, switches to the Recycle or Operation container, or, when stamina
 * is zero, starts the point dialog chain in ShowDialog and UsePoint. The flags _nowAnimating,
 * _nowToggle, isChecking and isTapped are shared by all these paths and decide which input is
 * accepted.
 */
namespace Assemblies.Pavilion05.Map
{
	using System.Collections;
	using DAO;
	using ZennoVik;
	using static ZennoVik.Assemblies.Base;
	using ZennoVik.Assemblies.Core;
	using ZennoVik.Behaviours;
	using ZennoVik.Libraries;
	using ZennoVik.Utilities;
	using static ZennoVik.Utilities.Sequence;
	using ZennoVik.UI;
	using UnityEngine;
	using GameData = DAO.Prefs.GameDataPavilion05;
	using Root = Assemblies.Pavilion05.Root;

	/// <summary>
	/// Awake stores this object as the static instance, so other code can reach the map through
	/// Container.instance once Awake has run. _nowAnimating blocks mission starts and dragging.
	/// _nowToggle marks a scene change in progress. isChecking blocks a second point dialog chain.
	/// isTapped lets each dialog button act only once until it is cleared again.
	/// </summary>
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/**
		 * @brief 環境へのお問合せポイント
		 */
		private const int CONSUME_POINT = 600;
		
		/**
		 * @brief メニューボタンを押したフラグ
		 */
		private bool _nowToggle = false;

		/**
		 * @brief 環境型ポイントタップフラグ
		 */
		private bool isChecking = false;
		
		/**
		 * @brief 表示中のダイアログのインスタンス
		 */
		private DialogParent dialog = null;
		
		/**
		 * @brief ダイアログのインスタンス
		 * @note 共通ダイアログを利用しています
		 */
		private Assemblies.Pavilion05.Common.PointDialog.DialogParent commonDialog = null;

		/**
		 * @brief ドラッグできるかどうか
		 */
		private bool _nowDragging = false;

		/**
		 * @brief アニメーション中かどうか
		 */
		private bool _nowAnimating = false;

		/**
		 * @brief 最後の指の位置
		 */
		private Vector2 _fingerPosition;

		/**
		 * @brief 自動車のインスタンス
		 */
		public Car car = null;

		/**
		 * @brief キャラクター地図をクリアしたかどうか
		 */
		private bool _isCleared = false;

		/**
		 * @brief チュートリアルのインスタンス
		 */
		private TutorialParent tutorial = null;
		
		/**
		 * @brief ミッション中アニメのフレーム準備が完了したかどうか
		 */
		private bool _isMissionSSAnimPrepareCompleted = false;

		/**
		 * @brief ダブルタップ防止用
		 */
		private bool isTapped = false;

		/**
		 * @brief コンストラクタ
		 */
		public Container() : base() { }

		/**
		 * @brief メニューを押したフラグを取得
		 */
		public bool nowToggle
		{
			// Set to true by DoBack, by the final clear in ShowParticleStarBurst and by the
			// Recycle and Operation branches of StartMission, and never cleared in this class.
			// StartMission and the Escape handler both stop early while it is true.
			get { return this._nowToggle; }
		}
		
		/**
		 * @brief ドラッグできるかどうかのアクセサ
		 * @note ビジュアルエディタのプロパティ見られたくないのでget,setで
		 */
		public bool nowDragging
		{
			// Also cleared directly, without this setter, by ShowDialog and ShowMissionDialog.
			get { return this._nowDragging; }
			set 
			{
				// While an animation or dialog is active, any assignment stores false, so dragging
				// cannot be switched on until _nowAnimating is cleared.
				if(this._nowAnimating) { this._nowDragging = false; }
				else					{ this._nowDragging = value; }
			}
		}
		
		/**
		 * @brief アニメーション中かどうかのアクセサ
		 */
		public bool nowAnimating
		{
			// Set to true by ShowDialog, ShowMissionDialog and StartMission. Cleared by
			// HideDialog, by the dialog button handlers and by the final step of each mission
			// animation sequence.
			get { return this._nowAnimating; }
		}
		
		/**
		 * @brief 最後の指の位置のアクセサ
		 * @note ビジュアルエディタのプロパティ見られたくないのでget,setで
		 */
		public Vector2 fingerPosition
		{
			// Only stored here; the class itself never reads it.
			get { return this._fingerPosition; }
			set { this._fingerPosition = value; }
		}
		
		/**
		 * @brief 地図クリアフラグのアクセサ
		 */
		public bool isCleared
		{
			// Becomes true only in ShowParticleStarBurst, once the cleared count reaches the size
			// of the mission list.
			get { return this._isCleared; }
		}

		/**
		 * @brief ミッション中アニメのフレーム準備が完了したかどうか
		 */
		public bool isMissionSSAnimPrepareCompleted
		{
			// Reset to false at the start of every animated mission, and set to true once the
			// mission animation reports frame 1 or later.
			get { return this._isMissionSSAnimPrepareCompleted; }
		}

		/**
		 * @brief コンテナのインスタンス
		 */
		static Container _instance = null;
		/// <summary>
		/// Returns whichever Container ran Awake most recently, or null before any has run.
		/// </summary>
		public static Container instance {
			get { return Container._instance; }
		}
		
		/**
		 * @brief 地図用の微調整
		 */
		public Vector2 mapAdjust = Vector2.zero;

		/// <summary>
		/// Does not call base.Awake, so it only records the static instance.
		/// </summary>
		public override void Awake()
		{
			Container._instance = this;
		}
		
		/// <summary>
		/// Resources are queued before base.Prepare runs. The two delegates added afterwards then
		/// run as extra prepare steps.
		/// </summary>
		public override void Prepare()
		{
			this.AddPrepareSpriteSheet ("Pavilion05/Map/Parts01");
			this.AddPrepareRawImage ("Pavilion05/Map/map");
			// Puts the shared 2D camera at the world origin, both in world space and relative to
			// its parent, before the map loads.
			ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
			ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
			base.Prepare ();

			// Returns true right away, so registering the Escape handler and starting the voice
			// load count as one finished step.
			this.onPrepareDelegateList.Add(new OnPrepareDelegate(() => {
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, () => {
					// While a scene change is running, Escape returns true without showing the
					// back-to-title confirmation.
					if(this.nowToggle) { return true; }
					// The confirmation is shown on the car's inner panel. If the player confirms,
					// DoBack starts the transition to the title.
					return Root.instance.ConfirmBackToTitle<Container>(this.car.innerPanel, () => { this.DoBack(); return true; });
				});
				Root.instance.PrepareRecordedVoice();
				return true;
			}));

			// Reports the voice readiness flag as its result, so this step counts as incomplete
			// until IsPreparedRecordedVoice returns true.
			this.onPrepareDelegateList.Add(new OnPrepareDelegate(() => {
				return Root.instance.IsPreparedRecordedVoice();
			}));
		}
		
		public override IEnumerator Perform()
		{
			// The base Perform runs to completion before any scene objects are created here.
			yield return base.StartCoroutine(base.Perform());
			ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
			ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
			
			// BGMを再生
			ResourceLoader.instance.PlayBGM("Pavilion05/Common/BGM_PelveZa_mainbgm");
			
			// 初回はチュートリアルを開く
			if(GameData.IsFirstDispMap() == true) {
				// On the first display only the tutorial opens. HideTutorial handles the mission
				// dialog later.
				this.tutorial = this.Instantiate<TutorialParent>();
			} else {
				// 全てクリアしていて未選択状態の場合、既読リストをリセット
				if((Models.Pavilion05.Map.instance.nowClearedMissonNo == Models.Pavilion05.Map.MissionNo.Unknown)
				&& (GameData.GetClearedMission().Count >= GameData.GetMissionList().Count)) {
					// Starts a new round. For example, with nothing just cleared (Unknown) and 5
					// cleared missions in a 5-entry list, the cleared list is emptied.
					GameData.ResetClearedMission();
				}
				// 全て未クリアの場合ミッション説明音声を流す
				if(GameData.GetClearedMission().Count == 0) {
					// Because the reset above runs first, a finished round also reaches this intro
					// voice.
					ResourceLoader.instance.PlayVoice("Pavilion05/Map/VO_map_start");
					// 初回のみロギング
					if(!GameData.IsMissionStarted()) {
						// GameData.SetMissionStarted makes sure this start event is logged only
						// once.
						SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:5Mission:Start", 0);
						GameData.SetMissionStarted();
					}
				}
				// ミッション説明ダイアログを開く
				this.sequence.InitOrLoad("Init")
							 .Wait(0.5f)
							 .Add(() => { this.ShowMissionDialog(); })
							 .Run();
			}
			
			// 背景をひく
			this.Instantiate<BackgroundPanel>();
			// 自動車
			this.car = this.Instantiate<Car>();
			// Parenting the camera to the car makes the view follow the car. The position resets
			// below then centre the camera on the car.
			Root.instance.camera2D.transform.SetParent(this.car.transform);
			ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
			ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;

			// Marks Perform as done. This is set right after the "Init" sequence is started,
			// without waiting for it.
			this.performed = true;
		}

		/**
		 * @brief チュートリアルを閉じる
		 * @note 初回はチュートリアルなので、閉じると次にミッション説明ダイアログを開く
		 * @note 2回目以降はかならずミッション表示はされているので何もしない
		 */
		public void HideTutorial()
		{
			// The mission dialog is opened here only on the branch that logs the first mission
			// start.
			this.tutorial.Hide();
			// 全て未クリアの場合ミッション説明音声を流す
			if(GameData.GetClearedMission().Count == 0) {
				ResourceLoader.instance.PlayVoice("Pavilion05/Map/VO_map_start");
				// 初回のみロギング
				if(!GameData.IsMissionStarted()) {
					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:5Mission:Start", 0);
					GameData.SetMissionStarted();
					this.ShowMissionDialog();
				}
			}
		}
		
		/**
		 * @brief dydoポイントチェック
		 */
		public void CheckEventPoint()
		{
			// ダイアログが開いている場合はポイントをタップしてもダイアログは出ない
			if(this.dialog == null && this.commonDialog == null) {
				// Only forwards the tap to the car when neither the mission dialog nor the point
				// dialog is held.
				this.car.CheckEventPoint();
			}
		}
		
		/**
		 * @brief ダイアログを開く
		 * @param dialogType 表示するダイアログの種類
		 */
		private void ShowDialog(Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType dialogType)
		{
			// Blocks mission starts and dragging until one of the button handlers below clears
			// _nowAnimating.
			this._nowAnimating = true;
			this._nowDragging = false;

			// 前のダイアログが見えていたら消す
			if(this.commonDialog != null) {
				// A new point dialog replaces any earlier one, so at most one is alive at a time.
				Destroy(this.commonDialog.gameObject);
			}
			// The dialog is created under the car, so it moves with the camera.
			this.commonDialog = this.car.Instantiate<Assemblies.Pavilion05.Common.PointDialog.DialogParent>();
			// Every new dialog starts open to taps. Each handler below sets isTapped on its first
			// tap and ignores any later one.
			this.isTapped = false;

			switch(dialogType) {
			// ポイントを利用するか確認
			case Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.Stamina:
				// Stamina case. Yes goes through the child lock, then authentication, then a point
				// balance check. Each step runs as a callback.
				this.commonDialog.onPointerDownYesDelegate = () => {
					if (this.isTapped) {
						return;
					}
					this.isTapped = true;

					// The "before" event is logged when Yes is tapped. The "after" event is logged
					// only once authentication succeeds.
					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Mission:Dialog:Stamina:YES:before", 0);
					
					// 子供ロックを外す
					ZennoVik.Utilities.UI.ChildLock(
						() => { 
							// ポイントアプリの認証を行う
							SingletonMonoBehaviour<PelvezaPointManager>.instance.Authentication(
								(PelvezaPointManager.Result result) =>
								{
									// Only the Ok result goes on to read the point balance. Every
									// other result ends the chain with an error or guide dialog
									// and clears isChecking.
									switch(result) {
									case PelvezaPointManager.Result.Ok:
										// Logged only after authentication has returned Ok, before
										// the point balance is requested.
										SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Mission:Dialog:Stamina:YES:after", 0);

										// 認証に成功した場合、点数を取得
										SingletonMonoBehaviour<PelvezaPointManager>.instance.GetCurrentPoint(
											(int currentPoint) =>
											{
												// 確認ダイアログを消す(透明の効果音が鳴るのを防ぐため)
												Destroy(this.commonDialog.gameObject);
												// Clears the flag before ShowDialog runs, and
												// ShowDialog sets it again at once for the next
												// dialog.
												this._nowAnimating = false;
												// ポイントが足りているかをチェック
												if(currentPoint < CONSUME_POINT) {
													// isChecking stays set on the confirm path, so
													// StartMission cannot open another chain until the
													// confirmation is answered.
													this.isChecking = false;
													this.ShowDialog(Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.UsePointNotEnough);
												} else {
													// 足りていたら確認ダイアログを出す
													this.ShowDialog(Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.UsePointConfirm);
												}
											}
										);
										break;
									// ポイントアプリがインストールされていなかった場合
									case PelvezaPointManager.Result.NotInstalled:
										// With no point app installed, the chain ends and the
										// guide dialog is shown.
										this.isChecking = false;
										this.ShowDialog(Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.NotInstalled);
										break;
									// 認証に失敗した場合
									case PelvezaPointManager.Result.Error:
									// An Error result, or any value not listed, shows the failure
									// dialog.
									default:
										this.isChecking = false;
										this.ShowDialog(Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.UsePointFailed);
										break;
									}
								}
							);
						},
						null,
						() => { this.isTapped = false; },
						this.car.innerPanel
					);
				};
				// No closes the dialog over 1 second and clears both flags, so the map accepts
				// input again.
				this.commonDialog.onPointerDownNoDelegate = () => {
					if (this.isTapped) {
						return;
					}
					this.isTapped = true;

					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Mission:Dialog:Close:Stamina", 0);
					this.isChecking = false;
					this._nowAnimating = false;
					this.commonDialog.Hide(1.0f);
				};
				break;
			// インストールされていない or ポイントが足りない場合は同意ボタンで案内ページを開く
			case Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.NotInstalled:
			case Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.UsePointNotEnough:
				// Agree opens the guide page. It does not check or set isTapped, so it can fire
				// again on each tap.
				this.commonDialog.onPointerDownAgreeDelegate = () =>
				{
					if(dialogType == Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.NotInstalled) {
						SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Mission:Dialog:{0}:AgreeDL".Sprintf(dialogType.ToString()), 0);
					} else {
						SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Mission:Dialog:{0}:PelvezaPointHelp".Sprintf(dialogType.ToString()), 0);
					}
					// The URL is chosen by the container's height-to-width ratio. For example,
					// 1536x2048 gives 1.33, under 1.4, so the tablet page opens. 1080x1920 gives
					// 1.78, so the other page opens.
					if((instance.size.y / instance.size.x) < 1.4f) {
						URLOpener.AddComponentTo(this, I18N.GetString("pelveza_point_guide_url_tablet"), string.Empty).OpenURL();
					} else {
						URLOpener.AddComponentTo(this, I18N.GetString("pelveza_point_guide_url_others"), string.Empty).OpenURL();
					}
				};
				// Closes the guide dialog and ends the chain, like No in the Stamina case.
				this.commonDialog.onPointerDownNoDelegate = () => {
					if (this.isTapped) {
						return;
					}
					this.isTapped = true;

					this.isChecking = false;
					this._nowAnimating = false;
					this.commonDialog.Hide(1.0f);
				};
				break;

			// ポイントを消費して環境へのお問合せを行うか
			case Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.UsePointConfirm:
				// UsePoint only starts the spend request. This dialog closes at once, and the
				// result dialog appears later from the UsePoint callback.
				this.commonDialog.onPointerDownYesDelegate = () => {
					if (this.isTapped) {
						return;
					}
					this.isTapped = true;

					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Mission:Dialog:UsePointConfirm:YES", 0);
					this.UsePoint();
					// The flags are cleared before the spend result arrives. The result dialog's
					// own ShowDialog call sets _nowAnimating again.
					this._nowAnimating = false;
					this.isChecking = false;
					this.commonDialog.Hide(1.0f);
				};

				this.commonDialog.onPointerDownNoDelegate = () => {
					if (this.isTapped) {
						return;
					}
					this.isTapped = true;

					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Mission:Dialog:Close:UsePointConfirm", 0);
					this.isChecking = false;
					this._nowAnimating = false;
					this.commonDialog.Hide(1.0f);
				};
				break;

			// ポイントの消費が完了した場合とポイントの消費に失敗した場合
			default:
				// Covers every other type, including UsePointComplete and UsePointFailed. These
				// only offer a close button that clears the flags.
				this.commonDialog.onPointerDownNoDelegate = () => {
					if (this.isTapped) {
						return;
					}
					this.isTapped = true;

					this.isChecking = false;
					this._nowAnimating = false;
					this.commonDialog.Hide(1.0f);
				};
				break;
			}

			//........................................
			// ダイアログのセットアップ
			//........................................
			this.commonDialog.dialogType = dialogType;
		}

		/**
		 * @brief ミッションダイアログを開く
		 */
		private void ShowMissionDialog()
		{
			// ダイアログが開いている場合は開かない
			if (this.dialog == null) {
				// Input is blocked for as long as the mission dialog is up. HideDialog clears the
				// block.
				this._nowAnimating = true;
				this._nowDragging = false;
				this.dialog = this.car.Instantiate<DialogParent>();
			}
		}
		
		/**
		 * @brief ダイアログを閉じる
		 * @return 閉じたかしら?
		 */
		public bool HideDialog()
		{
			// _nowAnimating is cleared only when the dialog's Hide reports true. Otherwise the map
			// stays blocked and false is passed back.
			if(this.dialog.Hide()) {
				this._nowAnimating = false;
				return true;
			}
			return false;
		}

		/**
		 * @brief 戻る
		 * @note メニューへの遷移
		 */
		public void DoBack()
		{
			// Setting _nowToggle first blocks mission starts and Escape while the transition runs.
			this._nowToggle = true;
			// The mask covers the car view during the 0.75 second wait. canRewind is set to false
			// on it.
			AnimMask animMask = this.car.Instantiate<AnimMask>();
			animMask.canRewind = false;

			// The camera work is done before the switch. The camera is reset and moved from the
			// car back under the Root, and the Camera and RectRaycaster are re-enabled, so the
			// Title container gets an origin camera.
			this.sequence.InitOrLoad("ToggleBack")
						 .Wait(0.75f)
						 .Add(() => {
								ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
								ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
								ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localScale = Vector3.one;
								ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.SetParent(Root.instance.transform);
								ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
								ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localScale = Vector3.one;
								ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.GetComponent<Camera>().enabled = true;
								ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.GetComponent<ZennoVik.Assemblies.Components.RectRaycaster>().enabled = true;
								// Switches to the Title container. The second type argument is
								// this map container.
								Root.instance.ToggleContainer<Assemblies.Pavilion05.Title.Container, Assemblies.Pavilion05.Map.Container>();
							}
					  	)
						.Run();
		}
		
		/**
		 * @brief ミッション成功演出
		 * @note ミッションで特殊演出はこれだけ
		 */
		public void ShowParticleStarBurst() {
			// The car's overlay check runs before the star burst is added to the inner panel.
			this.car.DoMissionOverlayCheck();
			this.car.innerPanel.Instantiate<ParticleStarBurst>();
			// Resetting to Unknown lets Perform's reset of the cleared list apply the next time
			// the map is shown.
			Models.Pavilion05.Map.instance.nowClearedMissonNo = Models.Pavilion05.Map.MissionNo.Unknown;
			// Picks a clear voice by the number of cleared missions. For counts 1 to 4 a voice
			// plays. Any other count plays nothing here.
			switch(GameData.GetClearedMission().Count) {
			case 1:
				ResourceLoader.instance.PlayVoice("Pavilion05/Map/VO_map_clear_01");
				break;
			case 2:
				ResourceLoader.instance.PlayVoice("Pavilion05/Map/VO_map_clear_02");
				break;
			case 3:
				ResourceLoader.instance.PlayVoice("Pavilion05/Map/VO_map_clear_03");
				break;
			case 4:
				ResourceLoader.instance.PlayVoice("Pavilion05/Map/VO_map_clear_04");
				break;
			}
			
			// 全てクリアしたらクリアアニメを表示して終了
			if(GameData.GetClearedMission().Count >= GameData.GetMissionList().Count) {
				this._isCleared = true;
				this._nowToggle = true;
				// The cleared list is emptied at once, so the next visit starts a fresh round.
				// _isCleared keeps the completed state for this session.
				GameData.ResetClearedMission();
				SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:5Mission:Finish", 0);
				
				// ゲーム終了
				this.sequence.InitOrLoad("End")
							 .Wait(2.50f) // 最低でも音声が終わるまで
							 .PlayVoice("Pavilion05/Map/VO_map_end")
							 .Wait(2.50f)
							 .Add(()=> { // 出たメッセージが終わるまで待ってからパネルを出す
								// The panel is added 5 seconds after the sequence starts, with the
								// end voice playing in between. The later waits then run until
								// that voice has finished and the panel has had 5 more seconds.
								this.car.innerPanel.Instantiate<MissionClearPanel>();
							  })
							 .Wait(3.00f)
						  	 .WaitForFinishPlayVoice()
							 .Wait(5.00f) // 最低でもパネルが出終わるタイミングまで
							 .Add(()=> {
								 // The final mask covers the last 0.75 seconds before the switch
								 // to the title.
								 AnimMask animMask = this.car.innerPanel.Instantiate<AnimMask>();
								 animMask.canRewind = false;
							  })
							 .Wait(0.75f)
							 .Add(()=> {
								 // Here the container switch comes before the camera is moved back
								 // under the current Root and reset. DoBack uses the opposite
								 // order.
								 Root.instance.ToggleContainer<Assemblies.Pavilion05.Title.Container, Assemblies.Pavilion05.Map.Container>();
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localScale = Vector3.one;
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.SetParent(ZennoVik.Assemblies.Core.Root.currentRoot.transform);
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localScale = Vector3.one;
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.GetComponent<Camera>().enabled = true;
								 ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.GetComponent<ZennoVik.Assemblies.Components.RectRaycaster>().enabled = true;
							  })
							 .Run();
			}
		}

		/**
		 * @brief ミッションを開始
		 */
		public void StartMission(Models.Pavilion05.Map.MissionNo missionNo)
		{
			// アニメーション中やイベント発生中は何もしない
			if((this._nowToggle == true)
			|| (this._nowAnimating == true)) { return; }

			// Anything Root is currently playing is stopped before the stamina check.
			Root.instance.StopPlaying();
			
			// スタミナが残っていたらミッション開始
			if(GameData.GetStamina() > 0) {
				// _nowAnimating blocks further starts until the mission's final step clears it. It
				// stays true on the Recycle and Operation paths, where _nowToggle takes over.
				this._nowAnimating = true;
				this._isMissionSSAnimPrepareCompleted = false;
				// These frame locals are captured by the sequence lambdas, so each case fills them
				// in its setup step and destroys them in its final step.
				AnimeFrameLeft animFrameLeft = null;
				AnimeFrameRight animFrameRight = null;
				
				// Five missions follow the same sequence pattern, with their own animation and
				// length. Recycle and Operation1 to 3 switch containers instead.
				switch(missionNo) {
				// 警察官
				case Models.Pavilion05.Map.MissionNo.Wallet:
					// WalletTownAreaと同期
					{
						AnimPolice animPolice = null;
						// First a 0.75 second wait. Then it waits until the police animation is
						// ready, creates it and both frames, and waits until the animation reaches
						// frame 1. After that the nested finish sequence runs.
						this.sequence.InitOrLoad("AnimPolice")
									 .Wait(0.75f) // キャラが位置に着くまで
									 .WaitForResult(()=>{
										return ResourceLoader.instance.IsReadyAnime("Pavilion05/anime_police");
									 })
									 .Add(()=>{
										 animPolice = this.car.Instantiate<AnimPolice>();
										 animFrameLeft = this.car.innerPanel.Instantiate<AnimeFrameLeft>();
										 animFrameRight = this.car.innerPanel.Instantiate<AnimeFrameRight>();
									  })
								 	 .WaitForResult(()=>{
										// ssPartsRoot can still be null right after the animation
										// is created, so the wait keeps polling instead of reading
										// FrameNoNow.
										if(animPolice.ssPartsRoot == null) { return false; }
										return 1 <= animPolice.ssPartsRoot.FrameNoNow;
									 })
									 .Add(()=>{
										// Prepare completion is flagged here, when playback
										// starts, not when the animation ends.
										this._isMissionSSAnimPrepareCompleted = true;
										this.sequence.InitOrLoad("AnimPoliceFinish")
													 .Wait(11.75f) // アニメが終わるまで
													 .Add(()=>{
														 // _nowAnimating is cleared before FinishMission
														 // runs, so FinishMission's ShowMissionDialog call
														 // can set it again for the dialog.
														 this._nowAnimating = false;
														 Destroy(animPolice.gameObject);
														 Destroy(animFrameLeft.gameObject);
														 Destroy(animFrameRight.gameObject);
													 	 // 各ミッションのプレイ回数をロギング
														 SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Mission:Police", 0);
														 this.FinishMission(missionNo);
														 // The animation resource is unloaded only after
														 // FinishMission has run.
														 ResourceLoader.instance.UnloadAnimeByName("Pavilion05/anime_police");
														 animPolice = null;
														 animFrameLeft = null;
														 animFrameRight = null;
													  })
											 		 .Run();
									  })
									 .Run();
					}
					break;
					
				// 洗車場
				case Models.Pavilion05.Map.MissionNo.Cleaning:
					// CleaningTownAreaと同期
					{
						AnimCarWash animCarWash = null;
						// Same steps as the police case, with the car wash animation and a 13.5
						// second finish wait.
						this.sequence.InitOrLoad("AnimCarWash")
									 .Wait(0.75f) // キャラが位置に着くまで
									 .WaitForResult(()=>{
										return ResourceLoader.instance.IsReadyAnime("Pavilion05/anime_carwash");
									 })
									 .Add(()=>{
										 animCarWash = this.car.Instantiate<AnimCarWash>();
										 animFrameLeft = this.car.innerPanel.Instantiate<AnimeFrameLeft>();
										 animFrameRight = this.car.innerPanel.Instantiate<AnimeFrameRight>();
									  })
								 	 .WaitForResult(()=>{
										if(animCarWash.ssPartsRoot == null) { return false; }
										return 1 <= animCarWash.ssPartsRoot.FrameNoNow;
									 })
									 .Add(()=>{
										this._isMissionSSAnimPrepareCompleted = true;
										this.sequence.InitOrLoad("AnimCarWashFinish")
													 .Wait(13.50f) // アニメが終わるまで
													 .Add(()=>{
														 this._nowAnimating = false;
														 Destroy(animCarWash.gameObject);
														 Destroy(animFrameLeft.gameObject);
														 Destroy(animFrameRight.gameObject);
													 	 // 各ミッションのプレイ回数をロギング
														 SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Mission:CarWash", 0);
														 this.FinishMission(missionNo);
														 ResourceLoader.instance.UnloadAnimeByName("Pavilion05/anime_carwash");
														 animCarWash = null;
														 animFrameLeft = null;
														 animFrameRight = null;
													  })
											 		 .Run();
									  })
									 .Run();
					}
					break;

				// 病院
				case Models.Pavilion05.Map.MissionNo.Cure:
					// CureTownAreaと同期
					{
						AnimHospital animHospital = null;
						// Same steps as the police case, with the hospital animation and an 11.5
						// second finish wait.
						this.sequence.InitOrLoad("AnimHospital")
									 .Wait(0.75f) // キャラが位置に着くまで
									 .WaitForResult(()=>{
										return ResourceLoader.instance.IsReadyAnime("Pavilion05/anime_hospital");
									 })
									 .Add(()=>{
										 animHospital = this.car.Instantiate<AnimHospital>();
										 animFrameLeft = this.car.innerPanel.Instantiate<AnimeFrameLeft>();
										 animFrameRight = this.car.innerPanel.Instantiate<AnimeFrameRight>();
									  })
								 	 .WaitForResult(()=>{
										if(animHospital.ssPartsRoot == null) { return false; }
										return 1 <= animHospital.ssPartsRoot.FrameNoNow;
									 })
									 .Add(()=>{
										this._isMissionSSAnimPrepareCompleted = true;
										this.sequence.InitOrLoad("AnimHospitalFinish")
													 .Wait(11.50f) // アニメが終わるまで
													 .Add(()=>{
														 this._nowAnimating = false;
														 Destroy(animHospital.gameObject);
														 Destroy(animFrameLeft.gameObject);
														 Destroy(animFrameRight.gameObject);
													 	 // 各ミッションのプレイ回数をロギング
														 SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Mission:Hospital", 0);
														 this.FinishMission(missionNo);
														 ResourceLoader.instance.UnloadAnimeByName("Pavilion05/anime_hospital");
														 animHospital = null;
														 animFrameLeft = null;
														 animFrameRight = null;
													  })
											 		 .Run();
									  })
									 .Run();
					}
					break;

				// ガソリンスタンド
				case Models.Pavilion05.Map.MissionNo.Gas:
					// GasTownAreaと同期
					{
						AnimGS animGs = null;
						// Same steps as the police case, with the gas station animation and an
						// 11.5 second finish wait.
						this.sequence.InitOrLoad("AnimGs")
									 .Wait(0.75f) // キャラが位置に着くまで
									 .WaitForResult(()=>{
										return ResourceLoader.instance.IsReadyAnime("Pavilion05/anime_GS");
									 })
									 .Add(()=>{
										 animGs = this.car.Instantiate<AnimGS>();
										 animFrameLeft = this.car.innerPanel.Instantiate<AnimeFrameLeft>();
										 animFrameRight = this.car.innerPanel.Instantiate<AnimeFrameRight>();
									  })
								 	 .WaitForResult(()=>{
										if(animGs.ssPartsRoot == null) { return false; }
										return 1 <= animGs.ssPartsRoot.FrameNoNow;
									 })
									 .Add(()=>{
										this._isMissionSSAnimPrepareCompleted = true;
										this.sequence.InitOrLoad("AnimGsFinish")
													 .Wait(11.50f) // アニメが終わるまで
													 .Add(()=>{
														 this._nowAnimating = false;
														 Destroy(animGs.gameObject);
														 Destroy(animFrameLeft.gameObject);
														 Destroy(animFrameRight.gameObject);
													 	 // 各ミッションのプレイ回数をロギング
														 SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Mission:Gas", 0);
														 this.FinishMission(missionNo);
														 ResourceLoader.instance.UnloadAnimeByName("Pavilion05/anime_GS");
														 animGs = null;
														 animFrameLeft = null;
														 animFrameRight = null;
													  })
											 		 .Run();
									  })
									 .Run();
					}
					break;
					
				// 配送センター
				case Models.Pavilion05.Map.MissionNo.Transportation:
					// TransportationTownAreaと同期
					{
						AnimReplenishing animReplenishing = null;
						// Same steps as the police case, with the replenishing animation and a
						// 13.5 second finish wait.
						this.sequence.InitOrLoad("AnimReplenishing")
									 .Wait(0.75f) // キャラが位置に着くまで
									 .WaitForResult(()=>{
										return ResourceLoader.instance.IsReadyAnime("Pavilion05/anime_replenishing");
									 })
									 .Add(()=>{
										 animReplenishing = this.car.Instantiate<AnimReplenishing>();
										 animFrameLeft = this.car.innerPanel.Instantiate<AnimeFrameLeft>();
										 animFrameRight = this.car.innerPanel.Instantiate<AnimeFrameRight>();
									  })
								 	 .WaitForResult(()=>{
										if(animReplenishing.ssPartsRoot == null) { return false; }
										return 1 <= animReplenishing.ssPartsRoot.FrameNoNow;
									 })
									 .Add(()=>{
										this._isMissionSSAnimPrepareCompleted = true;
										this.sequence.InitOrLoad("AnimReplenishingFinish")
													 .Wait(13.50f) // アニメが終わるまで
													 .Add(()=>{
														 this._nowAnimating = false;
														 Destroy(animReplenishing.gameObject);
														 Destroy(animFrameLeft.gameObject);
														 Destroy(animFrameRight.gameObject);
													 	 // 各ミッションのプレイ回数をロギング
														 SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Mission:Replenishing", 0);
														 this.FinishMission(missionNo);
														 ResourceLoader.instance.UnloadAnimeByName("Pavilion05/anime_replenishing");
														 animReplenishing = null;
														 animFrameLeft = null;
														 animFrameRight = null;
													  })
											 		 .Run();
									  })
									 .Run();
					}
					break;
					
				// リサイクルセンター
				case Models.Pavilion05.Map.MissionNo.Recycle:
					// RecycleTownAreaと同期
					this._nowToggle = true;
					// The mask is shown here, and the switch to the Recycle container runs after
					// 0.75 seconds.
					AnimMask animMask1 = this.car.Instantiate<AnimMask>();
					animMask1.canRewind = false;
					this.sequence.InitOrLoad("ToggleRecycle")
								 .Wait(0.75f)
								 .Add(() => {
										// The container switch comes first. Then the camera is
										// moved back under the current Root, reset to the origin
										// at unit scale, and has its Camera and RectRaycaster
										// re-enabled.
										Root.instance.ToggleContainer<Assemblies.Pavilion05.Recycle.Container, Assemblies.Pavilion05.Map.Container>();
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localScale = Vector3.one;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.SetParent(ZennoVik.Assemblies.Core.Root.currentRoot.transform);
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localScale = Vector3.one;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.GetComponent<Camera>().enabled = true;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.GetComponent<ZennoVik.Assemblies.Components.RectRaycaster>().enabled = true;
									})
								 .Run();
					break;
					
				// 地下操車場
				case Models.Pavilion05.Map.MissionNo.Operation1:
				// All three Operation mission numbers lead to the same Operation container. The
				// number itself is not passed on here.
				case Models.Pavilion05.Map.MissionNo.Operation2:
				case Models.Pavilion05.Map.MissionNo.Operation3:
					this._nowToggle = true;
					AnimMask animMask2 = this.car.Instantiate<AnimMask>();
					animMask2.canRewind = false;
					this.sequence.InitOrLoad("ToggleOperation")
								 .Wait(0.75f)
								 .Add(() => {
										// Same switch and camera reset as the Recycle case,
										// targeting the Operation container.
										Root.instance.ToggleContainer<Assemblies.Pavilion05.Operation.Container, Assemblies.Pavilion05.Map.Container>();
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localScale = Vector3.one;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.SetParent(ZennoVik.Assemblies.Core.Root.currentRoot.transform);
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = Vector3.zero;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = Vector3.zero;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localScale = Vector3.one;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.GetComponent<Camera>().enabled = true;
										ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.GetComponent<ZennoVik.Assemblies.Components.RectRaycaster>().enabled = true;
									})
								 .Run();
					break;
				}
			}
			else {
				// ダイアログを表示中は環境型インタラクションさせない
				if (this.isChecking == true) {
					// While a point dialog chain is open, further taps on a mission with no
					// stamina do nothing.
					return;
				} else {
					// isChecking is set before the dialog opens. It is cleared again by the
					// chain's close, error or not-enough paths, or by the UsePoint callback.
					this.isChecking = true;
				}
				// ポイント利用確認ダイアログを開く
				this.ShowDialog(Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.Stamina);
			}
		}
		
		/**
		 * @brief ミッションを終えた時に行うステージングを呼ぶ
		 * @param missionNo 終えたミッションナンバー
		 */
		private void FinishMission(Models.Pavilion05.Map.MissionNo missionNo)
		{
			// スタミナミッション回数をロギング
			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Mission:UseStamina", 0);
			
			// ミッション終了処理
			this.car.GetHeartPanel().UseStamina();
			// The heart panel display is updated first. This call then updates GameData's stamina.
			GameData.UseStamina();
			// The mission is recorded as cleared, and this becomes the count that
			// ShowParticleStarBurst later reads.
			GameData.PutClearedMission(missionNo);
			// The mission is kept as the one just cleared until ShowParticleStarBurst resets it to
			// Unknown.
			Models.Pavilion05.Map.instance.nowClearedMissonNo = missionNo;
			
			// ミッションダイアログを開く
			this.ShowMissionDialog();
		}
		
		/**
		 * @brief ポイントを消費をする
		 */
		private void UsePoint()
		{
			// ポイントを消費してスタミナを回復する
			SingletonMonoBehaviour<PelvezaPointManager>.instance.UsePoint(
				CONSUME_POINT,
				(PelvezaPointManager.Result result) =>
				{
					// Runs when the spend result arrives, after the confirmation dialog has
					// already been told to close.
					switch(result) {
					//
					// ポイントの消費に成功した場合、回数を回復して完了ダイアログを表示
					//
					case PelvezaPointManager.Result.Ok:
						// On success, GameData stamina is refreshed first, then the heart panel
						// display.
						GameData.RefreshStamina();
						this.car.GetHeartPanel().RefreshStamina();
						// This completion dialog only offers close, through the default case in
						// ShowDialog.
						this.ShowDialog(Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.UsePointComplete);
						break;
					//
					// ポイントの消費に失敗した場合
					//
					case PelvezaPointManager.Result.Error:
						// Results other than Ok and Error show no dialog here.
						this.ShowDialog(Assemblies.Pavilion05.Common.PointDialog.DialogParent.DialogType.UsePointFailed);
						break;
					}
					// Cleared for every result, so a new point dialog chain can start.
					this.isChecking = false;
				}
			);
		}
		
		/**
		 * @brief アプリケーションのポーズフラグ(onApplicationPause)が変更されたら呼ばれる
		 * @param pauseStatus アプリフラグのカレント
		 */
		public void OnApplicationPause(bool pauseStatus)
		{
			// ポーズしたらどんな状態でも動くようにしておく
			this.isChecking = false;
			// Both flags are cleared on pause and on resume alike, so a tap or point dialog chain
			// that was interrupted does not leave input blocked.
			this.isTapped = false;
		}
	}
}
