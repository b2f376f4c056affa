/*
 * Runs the cavity-treatment scene as a staged flow over the Process enum: shave, disinfect, fill
 * resin, light-cure, shape, then mouth wash. Prepare queues the voices, images and sprite sheets,
 * including tooth sheets picked by a random pattern index. Perform builds the scene objects and
 * sends pointer events to OnBeginDrag, OnDrag and OnEndDrag. Each accepted drag stores the pointer
 * position, moves the active tool, and calls NextProcess, which moves to the next stage once the
 * cavity reports a step done or the pointer hits the current tooth. The eventReceivable flag,
 * switched by Activate and Deactivate around each timed sequence, decides which events are acted
 * on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion04.Cavity
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Prefix shared by the voice paths and the per-pattern tooth sprite sheet paths built in
		/// PrepareResources.
		/// </summary>
		public const string RESOURCE_PREFIX = "Pavilion04/Cavity/";

		/// <summary>
		/// Set in Awake, so instance is null until Awake has run; PrepareResources reads
		/// instance.teethPatternIndex and therefore needs Awake to have run first. A later Awake
		/// overwrites it.
		/// </summary>
		private static Container _instance = null;
		public static Container instance
		{
			get
			{ 
				return _instance;
			}
		}

		/// <summary>
		/// Tooth being worked on in the fill and light stages; IncrementCurrentToothIndex advances
		/// it and wraps it back to 0 after 2.
		/// </summary>
		private int _currentToothIndex = 0;

		// 虫歯の形状パターン数
		private const int TEETH_PATTERN_AMOUNT = 3;

		// 虫歯パターン
		private int _teethPatternIndex = -1;
		/// <summary>
		/// On first read, -1 is replaced by Random.Range(0, 3), which gives 0, 1 or 2 because the
		/// integer maximum is exclusive. The value then stays fixed, so every tooth sheet in
		/// PrepareResources uses the same pattern. The setter can choose one directly if it runs
		/// before the first read.
		/// </summary>
		public int teethPatternIndex
		{
			get
			{
				if (_teethPatternIndex == -1) { 
					_teethPatternIndex = Random.Range(0, TEETH_PATTERN_AMOUNT);
				}
				return _teethPatternIndex;
			}
			set
			{
				if (_teethPatternIndex != value){
					_teethPatternIndex = value;
				}
			}
		}

		// 現在の虫歯のインデックス(0:右, 1:中央, 2:左)
		public int currentToothIndex
		{
			get
			{ 
				return _currentToothIndex;
			}
			set
			{
				if (_currentToothIndex != value) { 
					_currentToothIndex = value;
				}
			}
		}

		/// <summary>
		/// Declaration order matters: NextProcess moves from each Select stage to its Left stage
		/// and from Left to Center to Right with currentProcess + 1, and Shave, Disinfect and Shape
		/// compare with &lt;=. Unknown is -1, so SelectShaveTool is 0 and ShaveRight is 3.
		/// </summary>
		public enum Process
		{
			Unknown = -1,

			SelectShaveTool,
			ShaveLeft,
			ShaveCenter,
			ShaveRight,
			SelectDisinfectTool,
			DisinfectLeft,
			DisinfectCenter,
			DisinfectRight,
			SelectFillResinTool,
			FillResinLeft,
			FillResinCenter,
			FillResinRight,
			SelectThrowLightonTool,
			ThrowLightonLeft,
			ThrowLightonCenter,
			ThrowLightonRight,
			SelectShapeTool,
			ShapeLeft,
			ShapeCenter,
			ShapeRight,
			SelectMouthWash,
			MouthWash,
		}

		/// <summary>
		/// Stays Unknown until the intro sequence in OnPerform sets SelectShaveTool; until then
		/// NextProcess and OnDrag's tool switch hit their default cases and do nothing.
		/// </summary>
		private Process _currentProcess = Process.Unknown;
		public Process currentProcess
		{
			get
			{
				return _currentProcess;
			}
			set
			{
				if (_currentProcess != value)
				{
					_currentProcess = value;
				}
			}
		}

		/// <summary>
		/// Only stores the shared instance; the static accessor and PrepareResources depend on it.
		/// </summary>
		public override void Awake()
		{
			_instance = this;
		}

		// 現在の座標
		private float currentX;
		/// <summary>
		/// Written only in OnDrag, in canvas units. NextProcess reads them for the tooth hit tests
		/// and for the mouth-wash height check, so they hold the last accepted drag position.
		/// </summary>
		private float currentY;

		/// <summary>
		/// Scene objects assigned in Perform; they are null before Perform runs, so NextProcess and
		/// the drag handlers must not run earlier.
		/// </summary>
		Teeth teeth;
		TeethCavity teethCavity;
		LightCorn lightCorn;
		ToolShaver toolShaver;
		ToolDisinfect toolDisinfect;
		ToolFillResin toolFillResin;
		ToolThrowLighton toolThrowLighton;
		ToolShape toolShape;
		ToolWaterCup toolWaterCup;
		ToolPanel toolPanel;
		SignFinger signFinger;
		Water water;

		SequenceContainer sc;

		// 準備するリソース
		private void PrepareResources()
		{
			// 音声
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_good");
			// Voice clips played by the sequences in OnPerform and NextProcess.
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_disinfect");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_fill_resin");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_mouth_wash");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_shape");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_shave_teeth");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_throw_lighton");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_treat_tooth_cavity");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_thown_lighton");

			// 画像
			AddPrepareRawImage("Pavilion04/Brushing/water");
			AddPrepareRawImage("Pavilion04/Cavity/background");

			// スプライト
			AddPrepareSpriteSheet("Pavilion04/Brushing/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Cavity/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Cavity/Tool00");
			AddPrepareSpriteSheet("Pavilion04/Cavity/Tool_01");
			AddPrepareSpriteSheet("Pavilion04/Cavity/Tool_02");
			AddPrepareSpriteSheet("Pavilion04/Cavity/Tool_03");
			AddPrepareSpriteSheet("Pavilion04/Cavity/Tool_04");
			// Five sheets for the chosen tooth pattern, numbered 00 to 04; pattern 2 gives, for
			// example, "Pavilion04/Cavity/Tooth_02_03".
			AddPrepareSpriteSheet(RESOURCE_PREFIX + string.Format("Tooth_{0:D2}_00", instance.teethPatternIndex));
			AddPrepareSpriteSheet(RESOURCE_PREFIX + string.Format("Tooth_{0:D2}_01", instance.teethPatternIndex));
			AddPrepareSpriteSheet(RESOURCE_PREFIX + string.Format("Tooth_{0:D2}_02", instance.teethPatternIndex));
			AddPrepareSpriteSheet(RESOURCE_PREFIX + string.Format("Tooth_{0:D2}_03", instance.teethPatternIndex));
			AddPrepareSpriteSheet(RESOURCE_PREFIX + string.Format("Tooth_{0:D2}_04", instance.teethPatternIndex));
		}

		/// <summary>
		/// Resources are queued before base.Prepare is called. The added prepare check is always
		/// ready, and OnPerform is registered to run after Perform.
		/// </summary>
		public override void Prepare()
		{
			// リソースを準備
			PrepareResources();

			base.Prepare();

			onPrepareDelegateList.Add(() => { return true; });
			didPerformDelegateList.Add(OnPerform);
		}

		public override System.Collections.IEnumerator Perform()
		{
			// Base setup finishes before the Escape key is bound to the back-to-title confirmation
			// and the scene objects are created.
			yield return StartCoroutine(base.Perform());

			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

			// Instantiate / 背景
			Background background = Instantiate<Background>();
			// Instantiate / 歯
			teeth = Instantiate<Teeth>();
			// Instantiate / 虫歯
			teethCavity = Instantiate<TeethCavity>();
			// Instantiate / 歯の陰影
			ToothMask toothMask = Instantiate<ToothMask>();
			// Instantiate / 光のフィルタ
			lightCorn = Instantiate<LightCorn>();
			// Instantiate / ツール / シェイバー
			toolShaver = Instantiate<ToolShaver>();
			// Instantiate / ツール / 消毒
			toolDisinfect = Instantiate<ToolDisinfect>();
			// Instantiate / ツール / レジン
			toolFillResin = Instantiate<ToolFillResin>();
			// Instantiate / ツール / 光
			toolThrowLighton = Instantiate<ToolThrowLighton>();
			// Instantiate / ツール / シェープ
			toolShape = Instantiate<ToolShape>();
			// Instantiate / ツール / ウォーターカップ
			toolWaterCup = Instantiate<ToolWaterCup>();
			// Instantiate / ツール / パネル
			toolPanel = Instantiate<ToolPanel>();
			// Instantiate / 指
			signFinger = Instantiate<SignFinger>();
			// Instantiate / 水
			water = Instantiate<Water>();
			// Instantiate / PAUSE
			Instantiate<Pavilion04.Common.ButtonPause>();

			// OnBeginDrag and OnDrag are both bound to InitializePotentialDrag, so a press with no
			// movement already stores the position and runs NextProcess. That is what lets a
			// single tap pass the fill, light and mouth-wash checks. EndDrag and PointerUp both
			// call OnEndDrag, so one release can call it twice.
			AddEventHandler (EventTriggerType.BeginDrag, OnBeginDrag);
			AddEventHandler (EventTriggerType.InitializePotentialDrag, OnBeginDrag);
			AddEventHandler (EventTriggerType.InitializePotentialDrag, OnDrag);
			AddEventHandler (EventTriggerType.Drag, OnDrag);
			AddEventHandler (EventTriggerType.EndDrag, OnEndDrag);
			AddEventHandler (EventTriggerType.PointerUp, OnEndDrag);
		}

		void OnPerform()
		{
			// Intro: waits 1 s, plays the treatment voice to the end, waits 0.5 s, starts the
			// shaving voice and waits 3.5 s. It then shows the tool panel and enters
			// SelectShaveTool, the first stage NextProcess handles.
			sequence.
				Init("ShowCavityScreen").
				Wait(1f).
				PlayVoice("Pavilion04/Cavity/VO_lets_treat_tooth_cavity").
				WaitForFinishPlayVoice().
				Wait(0.5f).
				PlayVoice("Pavilion04/Cavity/VO_lets_shave_teeth").
				Wait(3.5f).
				Add(() => {
					toolPanel.Show();
					currentProcess = Process.SelectShaveTool;
				}).
				Run();
		}

		public void NextProcess()
		{
			switch (currentProcess)
			{ 
				// シェーブの進捗
				case Process.SelectShaveTool:
					sequence.
						Init("SelectedShaveTool").
						Add(() => {
							toolPanel.Hide();
						}).
						Add(() => { 
							teeth.ShowGauges();
							toolShaver.Show();
							signFinger.Show();
					}).
						Add(() => { 
							teethCavity.Activate();
							Activate();
							// SelectShaveTool + 1 is ShaveLeft. Input is enabled in the same step,
							// so drags now reach the shaving code in OnDrag.
							currentProcess = currentProcess + 1;
						}).
						Run();
					break;

				case Process.ShaveLeft:
				case Process.ShaveCenter:
				case Process.ShaveRight:

					// 虫歯の形が消えていない場合
					if (!teethCavity.Shaved()) {
						return;
					}
					// Assigned before the sequence starts, so a further call while the sequence
					// runs no longer matches the shave cases and cannot start it again.
					currentProcess = Process.SelectDisinfectTool;
					sequence.
						Init("LetsDisinfect").
						Add(() => { 
							Deactivate();
							teethCavity.Deactivate();
							signFinger.Hide();
							toolShaver.Hide();
						}).
						PlayVoice("Pavilion04/Cavity/VO_lets_disinfect").
						Add(() => { 
							toolPanel.Show();
						}).
						Run();
					break;

				// 消毒の進捗
				case Process.SelectDisinfectTool:
					sequence.
						Init("SelectDisinfectTool").
						Add(() => {
							toolPanel.Hide();
					}).
						Add(() => { 
							toolDisinfect.Show();
							signFinger.Show();
					}).
						Add(() => { 
							teethCavity.Activate();
							Activate();
							currentProcess = currentProcess + 1;
						}).
						Run();
					break;
				case Process.DisinfectLeft:
				case Process.DisinfectCenter:
				case Process.DisinfectRight:

					// 虫歯の形が消毒で見えなくなっていない場合
					if (!teethCavity.Disinfected()) {
						return;
					}
					currentProcess = Process.SelectFillResinTool;
					sequence.
						Init("LetsFillResin").
						Add(() => { 
							Deactivate();
							teethCavity.Deactivate();
							signFinger.Hide();
							toolDisinfect.Hide();
					}).
						PlayVoice("Pavilion04/Cavity/VO_lets_fill_resin").
						Add(() => { 
							toolPanel.Show();
					}).
						Run();
					break;

				// レジンの進捗
				case Process.SelectFillResinTool:
					// After the resin tool appears there is a 2 s wait before input is enabled and
					// the stage moves to FillResinLeft.
					sequence.
						Init("SelectFillResinTool").
						Add(() => {
							toolPanel.Hide();
							toolFillResin.Show();
					}).
						Wait(2f).
						Add(() => { 
							signFinger.Show();
							Activate();
							currentProcess = currentProcess + 1;
						}).
						Run();
					break;
				case Process.FillResinLeft:
					// 右の虫歯が選択されていない場合
					if (!teethCavity.IsHit(0, new Vector2(currentX, currentY))) {
						return;
					}
					// Per tooth: input off, tool lowered, 2 s, resin filled, 3 s, tooth index
					// advanced and tool moved on, 1 s, then input back on and the stage advanced
					// to the next tooth.
					sequence.
						Init("FillResinLeft").
						Add(() => { 
							Deactivate();
							signFinger.Hide();
							toolFillResin.MoveDown();
					}).
						Wait(2f).
						Add(() => { 
							teeth.FillResin();
					}).
						Wait(3f).
						Add(() => {
							IncrementCurrentToothIndex();
							toolFillResin.Move();
					}).
						Wait(1f).
						Add(() => {
							signFinger.Show();
							Activate();
							currentProcess = currentProcess + 1;
					}).
						Run();
					break;
				case Process.FillResinCenter:
					// 中央の虫歯が選択されていない場合
					if (!teethCavity.IsHit(1, new Vector2(currentX, currentY))) {
						return;
					}
					sequence.
						Init("FillResinCenter").
						Add(() => { 
							Deactivate();
							signFinger.Hide();
							toolFillResin.MoveDown();
					}).
						Wait(2f).
						Add(() => { 
							teeth.FillResin();
					}).
						Wait(3f).
						PlayVoice("Pavilion04/Cavity/VO_good").
						Add(() => {
							IncrementCurrentToothIndex();
							toolFillResin.Move();
					}).
						Wait(1f).
						Add(() => {
							signFinger.Show();
							Activate();
							currentProcess = currentProcess + 1;
					}).
						Run();
					break;
				case Process.FillResinRight:
					// 右の虫歯が選択されていない場合
					if (!teethCavity.IsHit(2, new Vector2(currentX, currentY))) {
						return;
					}
					sequence.
						Init("FillResinRight").
						Add(() => { 
							Deactivate();
							signFinger.Hide();
							toolFillResin.MoveDown();
					}).
						Wait(2f).
						Add(() => { 
							teeth.FillResin();
					}).
						Wait(3f).
						PlayVoice("Pavilion04/Cavity/VO_good").
						Add(() => {
							// After the last tooth the tool is hidden instead of moved. The
							// sequence waits for the praise voice before the light-cure voice, and
							// it shows the panel without calling Activate, so input stays off
							// during the Select stage.
							IncrementCurrentToothIndex();
							toolFillResin.Hide();
					}).
						Wait(1f).
						WaitForFinishPlayVoice().
						PlayVoice("Pavilion04/Cavity/VO_lets_throw_lighton").
						Add(() => {
							toolPanel.Show();
							currentProcess = currentProcess + 1;
					}).
						Run();
					break;

				// 光の進捗
				case Process.SelectThrowLightonTool:
					sequence.
						Init("SelectThrowLightonTool").
						Add(() => {
							toolPanel.Hide();
							toolThrowLighton.Show();
					}).
						Wait(2f).
						Add(() => { 
							signFinger.Show();
							Activate();
							currentProcess = currentProcess + 1;
					}).
						Run();
					break;
				case Process.ThrowLightonLeft:

					// 左の虫歯が選択されていない場合
					if (!teethCavity.IsHit(0, new Vector2(currentX, currentY))) {
						return;
					}
					// Same hit test and tooth order as the resin stages, with a fixed 4.5 s cure
					// per tooth while the light overlay is shown.
					sequence.
						Init("ThrowLightonLeftTooth").
						Add(() => { 
							Deactivate();
							signFinger.Hide();
							teeth.ThrowLighton();
							lightCorn.Show();
					}).
						Wait(4.5f).
						Add(() => {
							IncrementCurrentToothIndex();
							toolThrowLighton.Move();
					}).
						Wait(1f).
						Add(() => {
							signFinger.Show();
							Activate();
							currentProcess = currentProcess + 1;
					}).
						Run();
					break;
				
				case Process.ThrowLightonCenter:

					// 中央の虫歯が選択されていない場合
					if (!teethCavity.IsHit(1, new Vector2(currentX, currentY))) {
						return;
					}
					sequence.
						Init("ThrowLightonCenterTooth").
						Add(() => { 
							Deactivate();
							signFinger.Hide();
							teeth.ThrowLighton();
							lightCorn.Show();
					}).
						Wait(4.5f).
						PlayVoice("Pavilion04/Cavity/VO_thown_lighton").
						Add(() => {
							IncrementCurrentToothIndex();
							toolThrowLighton.Move();
					}).
						Wait(1f).
						Add(() => {
							signFinger.Show();
							Activate();
							currentProcess = currentProcess + 1;
					}).
						Run();
					break;

				case Process.ThrowLightonRight:

					// 右の虫歯が選択されていない場合
					if (!teethCavity.IsHit(2, new Vector2(currentX, currentY))) {
						return;
					}
					sequence.
						Init("ThrowLightonRightTooth").
						Add(() => { 
							Deactivate();
							signFinger.Hide();
							teeth.ThrowLighton();
							lightCorn.Show();
					}).
						Wait(4.5f).
						Add(() => {
							IncrementCurrentToothIndex();
							toolThrowLighton.Hide();
					}).
						Wait(1f).
						PlayVoice("Pavilion04/Cavity/VO_lets_shape").
						Add(() => {
							toolPanel.Show();
							currentProcess = currentProcess + 1;
					}).
						Run();
					break;

				// 削りの進捗
				case Process.SelectShapeTool:
					sequence.
						Init("SelectShapeTool").
						Add(() => {
							toolPanel.Hide();
					}).
						Add(() => { 
							// Shaping reuses the shaving layout: gauges, tool and finger hint,
							// plus cavity input.
							teeth.ShowGauges();
							toolShape.Show();
							signFinger.Show();
					}).
						Add(() => { 
							teethCavity.Activate();
							Activate();
							currentProcess = currentProcess + 1;
						}).
						Run();
					break;

				case Process.ShapeLeft:
				case Process.ShapeCenter:
				case Process.ShapeRight:

					// 虫歯の形のゲージが消えていない場合
					if (!teethCavity.Shaped()) {
						return;
					}
					currentProcess = Process.SelectMouthWash;
					sequence.
						Init("LetsMouthWash").
						Add(() => { 
							Deactivate();
							teethCavity.Deactivate();
							signFinger.Hide();
							toolShape.Hide();
						}).
						PlayVoice("Pavilion04/Cavity/VO_lets_mouth_wash").
						Add(() => { 
							toolPanel.Show();
					}).
						Run();
					break;

				// MouthWash
				case Process.SelectMouthWash:
					sequence.
						Init("SelectMouthWash").
					Add(() => { 
							toolPanel.Hide();
					}).
						Wait(0.5f).
						Add(() => { 
							toolWaterCup.Show();
							signFinger.Show();
							Activate();
							currentProcess = currentProcess + 1;
					}).
						Run();
					break;

				case Process.MouthWash:
					// The cup must be dragged down to y ≤ -200 in canvas units. A drag at y = -150
					// returns here; one at y = -250 starts the rinse.
					if (currentY > -200) {
						return;
					}
					sequence.
						Init("MouthWash").
						Add(() => { 
							Deactivate();
							signFinger.Hide();
							toolWaterCup.Tilt();
					}).
						Wait(1).
						Add(() => { 
							water.Show();
					}).
						Wait(4f).
						Add(() => { 
							ResourceLoader.instance.StopSE();
					}).
						Wait(1f).
						Add(() => { 
							// Marks the pavilion as cleared in the shared game data, then switches
							// from this container to the Smile container.
							Models.Pavilion04.GameData.instance.currentProcess = Models.Pavilion04.GameData.Process.AllClear;
							Root.instance.ToggleContainer<Assemblies.Pavilion04.Smile.Container, Container>();
					}).
						Run();
					break;
				default:
					break;
			}
		}

		// 虫歯を削る
		public void Shave(int index, int amount, Vector2 position)
		{
			// Input stays off for 0.5 s while the teeth apply the shave. It is turned back on only
			// if the shave stages are still current, so a shave that finishes the step does not
			// re-enable input.
			sequence.
				Init("Shave").
				Add(() => { 
					Deactivate();
					teeth.Shave(index, amount, position);
			}).
				Wait(0.5f).
				Add(() => { 
					// Example: once NextProcess has set SelectDisinfectTool (value 4), 4 <=
					// ShaveRight (3) is false, so input stays off.
					if (currentProcess <= Process.ShaveRight) {
						Activate();
					}
			}).
				Run();
		}

		// 虫歯を消毒する
		public void Disinfect(int index, int amount)
		{
			// Unlike Shave and Shape, there is no wait, so input comes back right after the teeth
			// apply the disinfect amount while a disinfect stage is current.
			sequence.
				Init("Disinfect").
				Add(() => { 
					Deactivate();
					teeth.Disinfect(index, amount);
			}).
				Add(() => { 
					if (currentProcess <= Process.DisinfectRight) {
						Activate();
					}
			}).
				Run();
		}

		// 虫歯を整形する
		public void Shape(int index, int amount)
		{
			// Same pattern as Shave, limited by ShapeRight.
			sequence.
				Init("Shape").
				Add(() => { 
					Deactivate();
					teeth.Shape(index, amount);
			}).
				Wait(0.5f).
				Add(() => { 
					if (currentProcess <= Process.ShapeRight) {
						Activate();
					}
			}).
				Run();
		}

		/// <summary>
		/// TEETH_PATTERN_AMOUNT also serves as the tooth count here: 0 → 1 → 2 → 0.
		/// </summary>
		public void IncrementCurrentToothIndex()
		{
			currentToothIndex = currentToothIndex + 1;
			if (currentToothIndex == TEETH_PATTERN_AMOUNT) { 
				currentToothIndex = 0;
			}
		}

		void Activate()
		{
			// eventReceivable is checked by OnBeginDrag, OnDrag and the tap-stage branch of
			// OnEndDrag.
			eventReceivable = true;
		}

		void Deactivate()
		{
			eventReceivable = false;
		}


		void OnBeginDrag(PointerEventData eventData)
		{
			if (!eventReceivable) {
				return;
			}
			// The finger hint is hidden as soon as an accepted press or drag begins.
			signFinger.Hide();
		}

		void OnDrag(PointerEventData eventData)
		{
			if (!eventReceivable) { 
				return;
			}

			// The screen point is turned into a world point by the 2D camera, then divided by the
			// canvas x scale to give canvas units. Example: world (2, -1) with scale 0.01 gives
			// (200, -100). Only the x scale is used.
			Vector2 pos = (Vector2)Root.instance.camera2D.ScreenToWorldPoint (eventData.position) / Root.instance.canvasResizer.canvas.transform.localScale.x;

			currentX = pos.x;
			currentY = pos.y;

			switch (currentProcess)
			{ 
				// シェーブ
				case Process.ShaveLeft:
				case Process.ShaveCenter:
				case Process.ShaveRight:
					toolShaver.Move (pos);
					teethCavity.Shave (pos);
					break;

				// 消毒
				case Process.DisinfectLeft:
				case Process.DisinfectCenter:
				case Process.DisinfectRight:
					toolDisinfect.Move (pos);
					teethCavity.Disinfect (pos);

					break;

				// 整形
				case Process.ShapeLeft:
				case Process.ShapeCenter:
				case Process.ShapeRight:
					toolShape.Move (pos);
					teethCavity.Shape (pos);
					break;
				default:
					break;
			}

			// Runs after every accepted drag event, even in stages without tool movement, so the
			// fill, light and mouth-wash checks use the position just stored.
			NextProcess ();
		}

		void OnEndDrag(PointerEventData eventData)
		{

			// Select stages never show the hint. Tap stages show it only while input is on. Shave,
			// disinfect, shape and Unknown are not listed, so they fall through and always show it
			// on release.
			switch (currentProcess)
			{
				case Process.SelectFillResinTool:
				case Process.SelectThrowLightonTool:
				case Process.SelectShapeTool:
				case Process.SelectMouthWash:
				case Process.SelectDisinfectTool:
					return;
				case Process.FillResinLeft:
				case Process.FillResinCenter:
				case Process.FillResinRight:
				case Process.ThrowLightonLeft:
				case Process.ThrowLightonCenter:
				case Process.ThrowLightonRight:
				case Process.MouthWash:
					if (!eventReceivable) { 
						return;
					}
					break;
					
			}

			signFinger.Show();
		}
	}

}
