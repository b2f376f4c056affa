/*
 * Title container for Pavilion06. Awake stores it in a static instance that ParentBG1 and
 * ParentBG2 read for their size. Prepare registers the sprite sheet and audio and binds Escape to
 * DoBack. Perform starts the BGM and creates the title sprites, a debug-only stamp button, a cloud
 * spawner sequence and a voice that plays after one second.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion06.Title
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Each Awake overwrites this reference, and it stays null until the first Awake, so
		/// ParentBG1 and ParentBG2 must prepare after that.
		/// </summary>
		static private Container _instance = null;
		static public Container instance{ get { return _instance; }}

		public Container()
		{
		}

		public override void Awake() {
			_instance = this;
		}

		public override void Prepare()
		{
			this.AddPrepareSpriteSheet("Pavilion06/Title/Parts01");

			this.AddPrepareAudioItem ("Pavilion06/Title/BGM_top");
			this.AddPrepareAudioItem ("Pavilion06/Title/VO_mc_top");

			// ここで prepare処理 base.Prepare()
			base.Prepare ();
			// required
			// 準備用デリゲート
			onPrepareDelegateList.Add (() => {
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, DoBack);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());

			// 戻るボタンの表示
			Root.instance.SetBackRock (false);

			// start 開始処理
			ResourceLoader.instance.PlayBGM ("Pavilion06/Title/BGM_top");

			this.Instantiate<Background>();
			this.Instantiate<AppLink>(); //リンク
			this.Instantiate<Shop>(); //ショップ
			this.Instantiate<ButtonBack> ();
			this.Instantiate<CharactorGirl>();
			this.Instantiate<CharactorBoy>();
			this.Instantiate<TitleLogo>(); //ロゴ

			this.Instantiate<TitleAdvLogo>(); //広告文字
			this.Instantiate<ButtonStart>(); //スタート
			this.Instantiate<ButtonHappySet>(); //HPへ　ハッピーセット
			this.Instantiate<ButtonForParents>(); //絵本を見る？
			// Debug.isDebugBuild is false in release builds, so the stamp reset button appears
			// only in development builds.
			if (Debug.isDebugBuild) {
				this.Instantiate<DEBUG_ButtonStamp>(); //スタンプリセットボタン
			}

			//雲い-っぱい
			this.sequence.InitOrLoad("CloudSpawner", true)
				.Add(() => {
					// The wait after each spawn is drawn once, when the sequence is built, so
					// every gap between clouds reuses that single 2.5 to 5 s value.
					this.Instantiate<Cloud>();
				})
				.Wait (Random.Range(2.5f, 5))
				.Run();
			
			//ちょっと待ってから
			this.sequence.InitOrLoad("Init")
				.Wait(1)
				.PlayVoice("Pavilion06/Title/VO_mc_top")
				.Run();
		}

		public void TogglePrepare()
		{
			Root.instance.ToggleContainer<Assemblies.Pavilion06.Prepare.Container, Container> ();
		}
	
		//--------------
		// onClick??Process
		//--------------
		public bool DoBack()
		{
			// 保護者ページの廻ってる背景だけを消し、処理を終える。
			GameObject parentBGObj = GameObject.Find("ParentBG1");

			// While the parents' page is open, Escape only hides that page: the object named
			// ParentBG1 is found, hidden, and the scene stays as it is.
			if(parentBGObj != null){
				parentBGObj.GetComponent<ParentBG1>().Hide();
				return true;
			}

			// The SE plays, then 0.3 s and any remaining playback pass before
			// PerformBackToMainScene runs.
			this.sequence.InitOrLoad("DoBack").
						PlaySE("Pavilion06/Common/SE_button_01").
						Wait(0.3f).
						WaitForFinishPlaySE().
						Add(() => {
							Root.instance.PerformBackToMainScene ();
						}).Run();
			return true;
		}
	}
}
