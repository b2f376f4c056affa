/*
 * Runs a dental-mirror activity in two phases: the player drags a mirror across the ten upper
 * teeth, then across the ten lower teeth, and then the screen switches to the Pavilion04 menu
 * container. Prepare queues the audio and image resources and allocates the tooth array. Perform
 * creates the background, the teeth, the mirror and the finger hint, and wires up the pointer
 * handlers. Once Perform finishes, OnPerform starts the phase machine. Each drag passes the
 * pointer position to the mirror and to every tooth, then calls NextProcess, which moves on only
 * when the current row is fully checked.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using Assemblies.Pavilion04.Menu;

namespace Assemblies.Pavilion04.DentalMirror
{
	/// <summary>
	/// 3.9) 虫歯のない歯はどこ？
	/// </summary>
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// The container instance.
		/// </summary>
		private static Container _instance = null;

		/// <summary>
		/// The RESOURCE key's prefix.
		/// </summary>
		public const string RESOURCE_PREFIX = "Pavilion04/DentalMirror/";

		/// <summary>
		/// Current proccess.
		/// </summary>
		private Process currentProcess = Process.Unknown;

		private Background background;
		private Tooth[] teeth;
		private ToolMirror toolMirror;
		private SignFinger signFinger;

		/// <summary>
		/// Starts true, so pointer events are ignored until the first phase's voice line has
		/// finished. Activate and Deactivate switch it around each phase change.
		/// </summary>
		private bool disabled = true;

		/// <summary>
		/// The instance.
		/// </summary>
		public static Container instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// SCVアタッチ直後に処理される。
		/// </summary>
		public override void Awake()
		{
			// Stores this container in the static instance that OnBeginDrag and OnEndDrag go
			// through.
			_instance = this;
		}

		/// <summary>
		/// Prepares the resources.
		/// </summary>
		private void PrepareResources()
		{
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_check");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_check_lower_teeth");

			AddPrepareRawImage(RESOURCE_PREFIX + "background");

			AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
		}

		/// <summary>
		/// 初期化時の画像、サウンドなどのリソースリストを生成する処理だよ。
		/// </summary>
		public override void Prepare()
		{
			PrepareResources();

			base.Prepare();

			onPrepareDelegateList.Add(delegate() {
				// The array has Tooth.TOTAL_AMOUNT (20) slots. Indices 0–9 are the upper row and
				// 10–19 the lower row, the split that NextProcess relies on.
				teeth = new Tooth[Tooth.TOTAL_AMOUNT];
				return true;
			});

			// OnPerform runs after Perform, so NextProcess finds the teeth and the mirror already
			// created.
			didPerformDelegateList.Add(OnPerform);
		}

		/// <summary>
		/// 各アセンブリの画面を生成する処理だよ。
		/// </summary>
		/// <returns>The perform.</returns>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// [ESC]: バックボタン
			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

			background = Instantiate<Background>();

			// Each tooth gets its index right after creation. Tooth's prepare step reports not
			// ready until the index is set, and the index chooses its image and position.
			for (int i = 0; i < teeth.Length; i++) {
				Tooth tooth = Instantiate<Tooth>();
				tooth.index = i;
				teeth[i] = tooth;
			}

			toolMirror = Instantiate<ToolMirror>();
			// The mirror's prepare step reports not ready until a direction is set, so one is
			// assigned immediately. It is switched to Upper when the second phase begins.
			toolMirror.direction = ToolMirror.Direction.Lower;

			signFinger = Instantiate<SignFinger>();

			AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
			// PointerDown is also routed to OnDrag, so a single tap moves the mirror and checks
			// teeth too.
			AddEventHandler(EventTriggerType.PointerDown, OnDrag);
			AddEventHandler(EventTriggerType.Drag, OnDrag);
			AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);

			Instantiate<Pavilion04.Common.ButtonPause>();
		}

		private void OnPerform()
		{
			NextProcess();
		}

		private void NextProcess()
		{
			// Called once from OnPerform and then on every drag. A case either returns because its
			// row is unfinished, or advances currentProcess before starting its sequence, so
			// repeated calls never restart a sequence.
			switch (currentProcess) {
			case Process.Unknown:
				currentProcess = Process.CheckUpperTeeth;

				sequence.Init("CheckUpperTeeth").Wait(1f)
					.PlayVoice(RESOURCE_PREFIX + "VO_check")
					.WaitForFinishPlayVoice()
					.Add(delegate () {
						toolMirror.Show();
						ShowFingerSign();
						Activate();
					})
					.Run();
				break;

			case Process.CheckUpperTeeth:
				// Only the first ROW_AMOUNT teeth (the upper row) are examined here. Any tooth
				// still unchecked leaves the phase unchanged.
				for (int i = 0; i < Tooth.ROW_AMOUNT; i++) {
					if (!teeth[i].disabled) {
						return;
					}
				}
				currentProcess = Process.CheckLowerTeeth;

				sequence.Init("CheckLowerTeeth")
					.Add(delegate() {
						Deactivate();
						HideFingerSign();
						toolMirror.Hide();
					})
					.PlayVoice(RESOURCE_PREFIX + "VO_check_lower_teeth")
					.Add(delegate() {
						// The same moveY is applied to the background and to every tooth so they
						// scroll together. Upper teeth ease over 2 s, while lower teeth jump with
						// a zero duration.
						float moveY = background.GetMoveY();
						background.Move(moveY);

						for (int i = 0; i < teeth.Length; i++) {
							if (i < Tooth.ROW_AMOUNT) {
								teeth[i].Move(moveY, 2f);
							} else {
								teeth[i].Move(moveY, 0f);
							}
						}
					})
					.Wait(2.5f)
					.Add(delegate() {
						// The 2.5 s wait lets the 2 s tooth movement finish before the mirror
						// reappears in its Upper layout.
						toolMirror.direction = ToolMirror.Direction.Upper;
						toolMirror.Show();
						ShowFingerSign();
						Activate();
					})
					.Run();
				break;

			case Process.CheckLowerTeeth:
				// Indices ROW_AMOUNT to TOTAL_AMOUNT-1, which are 10 to 19, form the lower row.
				for (int i = Tooth.ROW_AMOUNT; i < Tooth.TOTAL_AMOUNT; i++) {
					if (!teeth[i].disabled) {
						return;
					}
				}
				currentProcess = Process.CheckedTeeth;

				sequence.Init("CheckedTeeth").Wait(0.5f)
					.Add(delegate() {
						// With both rows checked, control passes to the Pavilion04 menu container
						// after half a second. CheckedTeeth has no case, so later calls do
						// nothing.
						Root.instance.ToggleContainer<Assemblies.Pavilion04.Menu.Container, Container>();
					})
					.Run();
				break;
			}
		}

		/// <summary>
		/// Activate this instance.
		/// </summary>
		private void Activate()
		{
			disabled = false;
		}

		/// <summary>
		/// Deactivate this instance.
		/// </summary>
		private void Deactivate()
		{
			disabled = true;
		}

		/// <summary>
		/// Ons the begin drag.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		private void OnBeginDrag(PointerEventData eventData)
		{
			if (disabled) {
				return;
			}
			instance.HideFingerSign();
		}

		/// <summary>
		/// Ons the drag.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		private void OnDrag(PointerEventData eventData)
		{
			if (disabled) {
				return;
			}
			// Converts the screen point to world space, then divides by the canvas x scale to get
			// canvas units, which are compared with the mirror and tooth positions.
			Vector2 position = 
				Root.instance.camera2D.ScreenToWorldPoint(eventData.position)
				/ Root.instance.canvasResizer.canvas.transform.localScale.x;
			toolMirror.Move(position);

			for (int i = 0; i < teeth.Length; i++) {
				// Every tooth is tested, not just the current row. Tooth.Check returns at once for
				// teeth that are already checked.
				teeth[i].Check(position);
			}
			NextProcess();
		}

		/// <summary>
		/// Ons the end drag.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		private void OnEndDrag(PointerEventData eventData)
		{
			if (disabled) {
				return;
			}
			instance.ShowFingerSign();
		}

		public void ShowFingerSign()
		{
			if (currentProcess == Process.CheckUpperTeeth) {
				// The hint path depends on the phase. In the upper phase the finger rises from
				// (-700,-450) to (-450,100); otherwise it falls from (-700,300) to (-450,-250).
				signFinger.Show(new Vector3(-700, -450, 0), new Vector3(-450, 100, 0));
			} else {
				signFinger.Show(new Vector3(-700, 300, 0), new Vector3(-450, -250, 0));
			}
		}

		public void HideFingerSign()
		{
			signFinger.Hide();
		}


		enum Process
		{
			/// <summary>
			/// Phases run in declaration order. Unknown is the state before OnPerform.
			/// </summary>
			Unknown = -1,
			CheckUpperTeeth,
			CheckLowerTeeth,
			CheckedTeeth,
		}
	}
}
