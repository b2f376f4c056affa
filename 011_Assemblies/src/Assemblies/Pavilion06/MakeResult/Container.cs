/*
 * Result screen for the burger game: it keeps itself as a static instance for its children, builds
 * the player, burger and light images, then runs a timed voice and jingle sequence. If adding a
 * stamp succeeds it switches to the reward container; otherwise it shows the banner and the end
 * and replay buttons. Children call its Activate/Deactivate methods to lock input and its Toggle
 * methods to leave.
 */
using ZennoVik.Assemblies;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// 結果。
	/// </summary>
	public class Container : ZennoVik.Assemblies.Core.Container {
		/// <summary>
		/// Set in Awake; the banner and the buttons reach the Container through this property.
		/// </summary>
		public static Container instance {
			get {
				return _instance;
			}
		}

		private ButtonHome buttonHome;
		private ButtonEnd buttonEnd;
		private ButtonReplay buttonReplay;
		/// <summary>
		/// Stays null until the last sequence step takes the no-stamp branch, so the banner methods
		/// below check it first.
		/// </summary>
		private AdvertiseParent advertise;

		public override void Awake() {
			_instance = this;
		}

		public override void Prepare() {
			AddPrepareSpriteSheet("Pavilion06/MakeResult/Parts01");

			base.Prepare();

			// Escape calls the same ConfirmBackToTitle that the home button uses.
			onPrepareDelegateList.Add(() => {
				// 戻る
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Assemblies.Pavilion06.MakeResult.Container>);

				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			// アナリティクスデータの送信
			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:06:MakeBurger:GameResult", 0);

			// アサンブリング
			buttonHome = Instantiate<ButtonHome>();
			Instantiate<Background>();
			Instantiate<Chara>();
			// 特別メニューで作成していれば、CharaHamburgerPutParent
			// その他通常の場合はCharaHamburgerインスタンス生成
			if(Models.Pavilion06.MakeBurger.instance.selected == Models.Pavilion06.MakeBurger.Burger.Special) {
				Instantiate<CharaHamburgerPutParent>();
			} else {
				Instantiate<CharaHamburger>();
			}
			Instantiate<CharaHamburgerLight>();

			// The sequence waits 2 s, then adds the debug button in debug builds. It plays the
			// wrap-up voice for at least 1 s, then the jingle with BGM muted for at least 1 s. It
			// restores BGM, waits 1 s more and then checks the stamp.
			sequence.InitOrLoad("Init")
				.Wait(2f)
				.Add(() => {
					if(Debug.isDebugBuild) {
						Instantiate<DEBUG_ButtonBackToMakeBurger>();
					}
				})
				.PlayVoice("Pavilion06/MakeResult/VO_mc_hamburger_wrap_end")
				.Wait(1f)
				.WaitForFinishPlayVoice()
				.Add(() => {
					ResourceLoader.instance.GetAudioSource("BGM").volume = 0f;
				})
				.PlaySE("Pavilion06/Common/SE_jingle_take01")
				.Wait(1f)
				.WaitForFinishPlaySE()
				.Add(() => {
					ResourceLoader.instance.GetAudioSource("BGM").volume = 1f;
				})
				.Wait(1f)
				.Add(() => {
					// When AddStamp returns true, the reward model is set to play its get
					// animation and the screen switches to the reward container, so no end buttons
					// are created.
					if(DAO.Prefs.GameDataPavilion06.AddStamp()) {
						Models.Pavilion06.Reward.instance.isPlayGetAnimation = true;
						Root.instance.ToggleContainer<Assemblies.Pavilion06.Reward.Container, Container>();

					} else {
						ResourceLoader.instance.PlayVoice("Pavilion06/Reward/VO_mc_gameend_macadventure", true);

						// The banner and the end and replay buttons exist only on this branch. In
						// these files, the end-button methods are called only by these three
						// objects, so buttonEnd and buttonReplay are set whenever those methods
						// run.
						advertise = Instantiate<AdvertiseParent>();
						buttonEnd = Instantiate<ButtonEnd>();
						buttonReplay = Instantiate<ButtonReplay>();
					}
				})
				.Run();
		}

		/// <summary>
		/// 広告を有効にします。
		/// </summary>
		public void ActivateAdvertise() {
			if(advertise != null) {
				advertise.ActivateAdvertise();
			}
		}

		/// <summary>
		/// 広告を無効にします。
		/// </summary>
		public void DeactivateAdvertise() {
			if(advertise != null) {
				advertise.DeactivateAdvertise();
			}
		}

		/// <summary>
		/// 終了ボタンを有効にします。
		/// </summary>
		public void ActivateEndButtons() {
			buttonHome.eventReceivable = true;
			buttonEnd.eventReceivable = true;
			buttonReplay.eventReceivable = true;
		}

		/// <summary>
		/// 終了ボタンを無効にします。
		/// </summary>
		public void DeactivateEndButtons() {
			buttonHome.eventReceivable = false;
			buttonEnd.eventReceivable = false;
			buttonReplay.eventReceivable = false;
		}

		/// <summary>
		/// タイトルへ戻る。
		/// </summary>
		public void ToggleTitle() {
			Root.instance.ToggleContainer<Assemblies.Pavilion06.Title.Container, Container>();
		}

		/// <summary>
		/// ハンバーガー作る画面へ戻る。
		/// </summary>
		public void ToggleMakeBurger() {
			Root.instance.ToggleContainer<Assemblies.Pavilion06.MakeBurger.Container, Container>();
		}

		private static Container _instance = null;
	}
}
