/*
 * Full-screen area where the player picks a character and dresses it. Perform resets the chosen
 * character, plays the clerk's intro voices, and creates the home button, both characters and two
 * selection frames. A frame calls StartWearApron, which records and saves the choice, hides the
 * other character and opens the dressing panel. The completion methods forward to that panel;
 * HatComplete ends in AllComplete, which starts the Container's wash step.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Prepare {
	/// <summary>
	/// エプロンエリア。
	/// </summary>
	public class ApronArea : Image, IAssemblySprite {
		private bool _nowDragging;
		/// <summary>
		/// Plain read/write flag with no logic; nothing in this class reads it.
		/// </summary>
		public bool nowDragging {
			get {
				return _nowDragging;
			}
			set {
				_nowDragging = value;
			}
		}

		private ButtonHome buttonHome;
		private ApronPanel panel;
		private ApronBoy boy;
		private ApronGirl girl;
		private ApronCharaFrame frameBoy;
		private ApronCharaFrame frameGirl;

		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				// Takes the container's size for both its size and its image size, so the area
				// covers the whole container.
				size = Container.instance.size;
				imageSize = Container.instance.size;

				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			// Starts as Unkown until StartWearApron sets Boy or Girl.
			Models.Pavilion06.MakeBurger.instance.chara = Models.Pavilion06.MakeBurger.Chara.Unkown;

			// The frames accept input 0.5 s after the second voice starts. That lambda runs only
			// after the waits, so the frame fields assigned further down in this call are already
			// set.
			sequence.InitOrLoad("Init")
				.PlayVoice("Pavilion06/Prepare/VO_mc_clerk_start")
				.Wait(0.5f)
				.WaitForFinishPlayVoice()
				.PlayVoice("Pavilion06/Prepare/VO_mc_clerk_choose")
				.Wait(0.5f)
				.Add(() => {
					frameBoy.eventReceivable = true;
					frameGirl.eventReceivable = true;
				})
				.WaitForFinishPlayVoice()
				.Run();

			buttonHome = Instantiate<ButtonHome>();
			// The home button starts on the Parts04 sheet and moves to the chosen character's
			// sheet in StartWearApron.
			buttonHome.spriteSheetName = "Pavilion06/Prepare/Parts04";

			boy = Instantiate<ApronBoy>();
			boy.parent = this;
			girl = Instantiate<ApronGirl>();
			girl.parent = this;

			frameBoy = Instantiate<ApronCharaFrame>();
			frameBoy.areaRoot = this;
			frameBoy.side = ApronCharaFrame.Side.Boy;

			frameGirl = Instantiate<ApronCharaFrame>();
			frameGirl.areaRoot = this;
			frameGirl.side = ApronCharaFrame.Side.Girl;
		}

		/// <summary>
		/// エプロンを着せる処理を開始する。
		/// </summary>
		public void StartWearApron(ApronCharaFrame.Side side) {
			// Both frames are destroyed first, so the choice can be made only once in this area.
			Destroy(frameBoy.gameObject);
			Destroy(frameGirl.gameObject);

			switch (side) {
			case ApronCharaFrame.Side.Boy:
				ResourceLoader.instance.PlayVoice("Pavilion06/Prepare/VO_mc_clerk_boy_done", true);
				Models.Pavilion06.MakeBurger.instance.chara = Models.Pavilion06.MakeBurger.Chara.Boy;
				ResourceLoader.instance.PrepareSpriteSheet("Pavilion06/Prepare/Parts02");
				girl.Hide();
				break;

			case ApronCharaFrame.Side.Girl:
				ResourceLoader.instance.PlayVoice("Pavilion06/Prepare/VO_mc_clerk_girl_done", true);
				Models.Pavilion06.MakeBurger.instance.chara = Models.Pavilion06.MakeBurger.Chara.Girl;
				ResourceLoader.instance.PrepareSpriteSheet("Pavilion06/Prepare/Parts02_girl");
				boy.Hide();
				break;
			}

			// Saves the chosen character as its integer enum value.
			DAO.Prefs.GameDataPavilion06.PutStafflastSelected((int)Models.Pavilion06.MakeBurger.instance.chara);

			// The panel is created only after the SE, 0.75 s and the done voice. Then the
			// character, this area and the home button switch to the sheet preloaded above for
			// that side.
			sequence.InitOrLoad("StartWearApron")
				.PlaySE("Pavilion06/Common/SE_order")
				.Wait(0.75f)
				.WaitForFinishPlayVoice()
				.Add(() => {
					panel = Instantiate<ApronPanel>();
					panel.parent = this;

					switch (side) {
					case ApronCharaFrame.Side.Boy:
						boy.PrepareWear();
						spriteSheetName = "Pavilion06/Prepare/Parts02";
						buttonHome.spriteSheetName = "Pavilion06/Prepare/Parts02";
						break;

					case ApronCharaFrame.Side.Girl:
						girl.PrepareWear();
						spriteSheetName = "Pavilion06/Prepare/Parts02_girl";
						buttonHome.spriteSheetName = "Pavilion06/Prepare/Parts02_girl";
						break;
					}
				})
				.PlayVoice("Pavilion06/Prepare/VO_mc_change_start")
				.Run();
		}

		/// <summary>
		/// 帽子の着せ替え完了。
		/// </summary>
		public void HatComplete() {
			// Preloads the finish background before ApronFin and the sparkle particles are
			// created. AllComplete runs after the end voice finishes and at least 3.5 s have
			// passed.
			ResourceLoader.instance.PrepareRawImage("Pavilion06/Common/bg_fin");
			panel.HatComplete();

			Instantiate<ApronFin>();
			Instantiate<ParticleKirakira>();

			sequence.InitOrLoad("MainComplete")
				.PlayVoice("Pavilion06/Prepare/VO_mc_change_end")
				.Wait(3.5f)
				.WaitForFinishPlayVoice()
				.Add(() => {
					AllComplete();
				})
				.Run();
		}

		/// <summary>
		/// 服の着せ替え完了。
		/// </summary>
		public void ClothComplete() {
			ResourceLoader.instance.PlayVoice("Pavilion06/Prepare/VO_mc_change_apron", true);
			panel.ClothComplete();
		}

		/// <summary>
		/// メインの着せ替え完了。
		/// </summary>
		public void MainComplete() {
			ResourceLoader.instance.PlayVoice("Pavilion06/Prepare/VO_mc_change_hat", true);
			panel.MainComplete();
		}

		/// <summary>
		/// すべての着せ替えが完了した。
		/// </summary>
		public void AllComplete() {
			Container.instance.ProcessWash();
		}
	}
}
