/*
 * Runs the decoration scene for the cake chosen in Cake.instance. Prepare queues the voice, BGM,
 * sprite atlases and background that cake needs, and once loading finishes it attaches the
 * matching per-cake controller as decorationController. Perform then builds the pause button,
 * background and turntable and hands control to that controller in two stages, waiting on its
 * finish flags between them. After that it plays the finishing effects, clears the scenery and
 * offers a NextButton that switches to the Shop container. Awake stores this component in a static
 * singleton, and other decoration parts create their objects through it.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/* 各スクリプト変数説明
- model			data から表示するときに使用する model
*/
namespace Assemblies.Pavilion01.Decoration
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		// デコレーションのメインコントローラです。
		public Models.Pavilion01.Decoration.AbstractDecoration model;	// 表示されるケーキの model

		/// <summary>
		/// Set in the OnPrepare delegate from Cake.instance.cakeType. Perform calls its methods and
		/// polls isFinishPrepare and isFinishDecoration, so it has to be assigned before the
		/// sequence reaches those steps.
		/// </summary>
		public AbstractDecorationController decorationController;
		// デコレーションの周辺装飾。
		private TurnTable turnTable;
		/// <summary>
		/// Created in Perform and destroyed 4 seconds after the finish cut-in, together with
		/// turnTable. turnTable stays null for Cake19.
		/// </summary>
		private Background background;
		/// <summary>
		/// Lives from the first sequence step until the finish cut-in. It is destroyed there
		/// together with the removal of the Escape handler, so pausing and backing out are offered
		/// only while decorating.
		/// </summary>
		private Assemblies.Pavilion01.Common.ButtonPause buttonPause;

		// Singleton
		private static Container _instance = null;
		/// <summary>
		/// Returns the Container whose Awake ran last. FixedSenderItem creates its finger hints
		/// through it, so a decoration Container must be awake before those hints are shown.
		/// </summary>
		public static Container instance { get { return _instance; } }

		// override Methods
		public override void Awake()
		{
			// Singleton
			_instance = this;
		}

		/// <summary>
		/// Registers every asset before base.Prepare. The audio and atlas lists depend on
		/// Cake.instance.cakeType, which therefore has to be set before this runs.
		/// </summary>
		public override void Prepare()
		{
			// Sounds
			AddPrepareAudioItem("Pavilion01/Decoration/VO_finish");
			// BGM_cook is loaded only when no BGM is playing. Perform starts the same track under
			// the same condition, so a track that is already running simply carries over.
			if (!ResourceLoader.instance.IsPlayingBGM()) {
				AddPrepareAudioItem("Pavilion01/Prepare/BGM_cook");
			}

			// Queues the guide voice clips the chosen cake uses, and cakes in one case share the
			// same clips: Cake20, for example, loads guides 01, 02 and 03. Cake15 takes its clips
			// from the applepie folder, and a type with no case here loads no guide voice.
			switch (Cake.instance.cakeType) {
			case CakeType.Cake08:
			case CakeType.Cake12:
			case CakeType.Cake13:
			case CakeType.Cake14:
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_01");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_03");
				break;
				
			case CakeType.Cake09:
			case CakeType.Cake17:
			case CakeType.Cake20:
			case CakeType.Cake22:
			case CakeType.Cake23:
			case CakeType.Cake24:
			case CakeType.Cake25:
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_01");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_02");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_03");
				break;

			case CakeType.Cake10:
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_04");
				break;

			case CakeType.Cake11:
			case CakeType.Cake11_2:
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_01");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_02");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_09");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_10");
				break;

			case CakeType.Cake15:
				AddPrepareAudioItem("Pavilion01/applepie/VO_cheer_put_01");
				AddPrepareAudioItem("Pavilion01/applepie/VO_guide_order_apple");
				break;

			case CakeType.Cake16:
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_01");
				break;

			case CakeType.Cake18:
			case CakeType.Cake21:
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_01");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_02");
				break;

			case CakeType.Cake19:
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_02");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_15");
				break;

			case CakeType.Special:
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_01");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_05");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_06");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_07");
				AddPrepareAudioItem("Pavilion01/Decoration/VO_guide_08");
				break;

			}
			// Atlases
			foreach (string atlas in PrepareAtlasListByCakeType()) {
				AddPrepareSpriteSheet(atlas);
			}

			// Images
			// background
			AddPrepareRawImage("Pavilion01/Common/background");

			// 基本のPrepare
			base.Prepare();

			// OnPrepare
			onPrepareDelegateList.Add(() => {
				// Runs once loading completes and adds the controller component for the cake type
				// to this object. Cake11 and Cake11_2 share Cake11Controller, and the delegate
				// reports true in every case.
				switch (Cake.instance.cakeType) {
				case CakeType.Cake08:
					decorationController = gameObject.AddComponent<Cake08Controller>();
					break;
				case CakeType.Cake09:
					decorationController = gameObject.AddComponent<Cake09Controller>();
					break;
				case CakeType.Cake10:
					decorationController = gameObject.AddComponent<Cake10Controller>();
					break;
				case CakeType.Cake11:
				case CakeType.Cake11_2:
					decorationController = gameObject.AddComponent<Cake11Controller>();
					break;
				case CakeType.Cake12:
					decorationController = gameObject.AddComponent<Cake12Controller>();
					break;
				case CakeType.Special:
					decorationController = gameObject.AddComponent<SpecialCakeController>();
					break;
				case CakeType.Cake13:
					decorationController = gameObject.AddComponent<Cake13Controller>();
					break;
				case CakeType.Cake14:
					decorationController = gameObject.AddComponent<Cake14Controller>();
					break;
				case CakeType.Cake15:
					decorationController = gameObject.AddComponent<Cake15Controller>();
					break;
				case CakeType.Cake16:
					decorationController = gameObject.AddComponent<Cake16Controller>();
					break;
				case CakeType.Cake17:
					decorationController = gameObject.AddComponent<Cake17Controller>();
					break;
				case CakeType.Cake18:
					decorationController = gameObject.AddComponent<Cake18Controller>();
					break;
				case CakeType.Cake19:
					decorationController = gameObject.AddComponent<Cake19Controller>();
					break;
				case CakeType.Cake20:
					decorationController = gameObject.AddComponent<Cake20Controller>();
					break;
				case CakeType.Cake21:
					decorationController = gameObject.AddComponent<Cake21Controller>();
					break;
				case CakeType.Cake22:
					decorationController = gameObject.AddComponent<Cake22Controller>();
					break;
				case CakeType.Cake23:
					decorationController = gameObject.AddComponent<Cake23Controller>();
					break;
				case CakeType.Cake24:
					decorationController = gameObject.AddComponent<Cake24Controller>();
					break;
				case CakeType.Cake25:
					decorationController = gameObject.AddComponent<Cake25Controller>();
					break;
				}

				return true;
			});
		}

		// 実行処理
		override public IEnumerator Perform()
		{
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());

			// Sequence
			sequence
				.InitOrLoad("Container", false)

				// aseets 設定と描画
				.Add(() => {
					// BGM
					if (!ResourceLoader.instance.IsPlayingBGM()) {
						// This uses the same track and condition as Prepare, so the clip was
						// queued there whenever this branch runs.
						ResourceLoader.instance.PlayBGM("Pavilion01/Prepare/BGM_cook", false, 0f, 0.5f);
					}
					
					// タイトルに戻るかメッセージを表示する
					Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);				
					
					// buttonPause
					buttonPause = this.Instantiate<Assemblies.Pavilion01.Common.ButtonPause>();
					buttonPause.parent = this;

					// background
					background = this.Instantiate<Background>();
					
					// turnTable
					if (Cake.instance.cakeType != CakeType.Cake19) {
						// Cake19 gets no turntable, which is why the cleanup step checks turnTable
						// for null. Cake21's turntable is enlarged by 1.25, so a scale of 1
						// becomes 1.25.
						turnTable = this.Instantiate<TurnTable>();
                        if (Cake.instance.cakeType == CakeType.Cake21) {
                            turnTable.scale *= 1.25f;
                        }
					}

					// performedフラグ
					this.performed = true;
				    })

				// going to process
				.Add (() => {
					// The controller's two phases run strictly in order. ExecuteDecoration starts
					// only after WaitForResult sees isFinishPrepare true, and the finish step
					// starts only after isFinishDecoration is true.
					decorationController.PrepareDecoration();
				})
				.WaitForResult(() => {
					return decorationController.isFinishPrepare;
				})
					
				.Add (() => {
					decorationController.ExecuteDecoration();
				})
				.WaitForResult(() => {
					return decorationController.isFinishDecoration;
				})

				// decorationController のデコレーション終了
				.Add (() => {
					// Cut In
					Destroy(buttonPause.gameObject);
					// Removed with the same key and handler that were passed at registration, so
					// after decoration ends Escape no longer brings up the back-to-title prompt.
					Root.instance.keyEventManager.RemoveKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);						
					ResourceLoader.instance.StopBGM();
					ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_finish", true, 0f, -1f);
					// VO_finish is queued in Prepare for every cake type, so it is available here
					// whichever cake was decorated.
					ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_finish", true, 0f, -1f);
					this.Instantiate<Assemblies.Pavilion01.Common.Eradiation>();
					this.Instantiate<ParticleTwinkleWhite>();
				})
				.Wait(4.0f)
				.Add(() => {
					// The 4 second wait keeps the turntable and background in place while the
					// finishing effects play. ParticleTwinkleWhite removes itself after 5 seconds.
					if (this.turnTable != null) {
						Destroy(turnTable.gameObject);
					}
					Destroy(background.gameObject);
				})

				.Wait(1.5f)
				.Add (() => {
					// Created through the static instance, which is this object once Awake has
					// run. The callback is assigned right after creation.
					NextButton nextButton = instance.Instantiate<NextButton>();
					nextButton.DidPushNextButton = PushNextButtonDecorationPart;
				})
				.Run();
		}

		// メソッド

		// ボタンが押された。
		private void PushNextButtonDecorationPart(NextButton button) {
			// 参照
			Models.Pavilion01.Shop.instance.phase = ContainerShopPhase.ReceiveBefore;
			// The shop phase is set to ReceiveBefore before the switch, so the phase is already in
			// place when the Shop container replaces this one.
			Root.instance.ToggleContainer<Assemblies.Pavilion01.Shop.Container, Container>();
		}

		/// <summary>
		/// CakeTypeに対してのアトラス配列を取得。
		/// 常に共通で持っていくアトラスと、そのCakeType固有のアトラス
		/// </summary>
		/// <returns>The atlas list by name.</returns>
		private List<string> PrepareAtlasListByCakeType() {
			// The list always starts with the two common atlases and then adds the cake's own
			// sheets.
			List<string> atlasPathList = new List<string>();
			// 共通
			atlasPathList.Add("Pavilion01/Common/Parts01");
			atlasPathList.Add("Pavilion01/Common/Parts02");
			// 固有（Special、11、15、そのほか）
			switch (Cake.instance.cakeType) {
				// Cake11_2 reuses the Cake11 folder and never looks up a folder under its own
				// name.
				case CakeType.Cake11:
				case CakeType.Cake11_2:
					atlasPathList.Add("Pavilion01/Decoration/Cake11/Parts01");
					atlasPathList.Add("Pavilion01/Decoration/Cake11/Parts02");
					break;
				case CakeType.Special:
					atlasPathList.Add("Pavilion01/Decoration/SpecialCake/Parts01");
					atlasPathList.Add("Pavilion01/Decoration/SpecialCake/Parts02");
					break;
				case CakeType.Cake15:
					atlasPathList.Add("Pavilion01/Decoration/Cake15/Parts01");
					atlasPathList.Add("Pavilion01/Decoration/Cake15/Parts02");
					break;

				case CakeType.Cake16:
				case CakeType.Cake17:
				case CakeType.Cake18:
				case CakeType.Cake19:
				case CakeType.Cake20:
				case CakeType.Cake21:
				case CakeType.Cake22:
				case CakeType.Cake23:
				case CakeType.Cake24:
				case CakeType.Cake25:
				// Every other type, listed or not, loads a single sheet from a folder named after
				// the enum value: Cake20 gives Pavilion01/Decoration/Cake20/Parts01. Only the
				// three cases above add a second Parts02 sheet.
				default:
					atlasPathList.Add(StringExtension.Sprintf("Pavilion01/Decoration/{0}/Parts01", Cake.instance.cakeType.ToString()));
					break;
			}

			return atlasPathList;
		}
	}
}
