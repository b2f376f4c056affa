/*
 * Runs the tooth-brushing scene as a state machine driven by Process. An intro sequence scrolls
 * the view and plays voices, and then a tool panel tap leads into brushing the upper teeth, then
 * the lower teeth, then a mouth wash. Drag events move the active tool, let each Teeth check for
 * contact, and call NextProcess. NextProcess advances only once its condition holds, then runs a
 * timed sequence. A static instance set in Awake lets Tool and SignFinger call back into the scene
 * and read its disabled flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Libraries;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion04;

namespace Assemblies.Pavilion04.Brushing
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public const string RESOURCE_PREFIX = "Pavilion04/Brushing/";

		private enum Process : int
		{
			/// <summary>
			/// The brushing values 0 to 5 equal the Teeth indices, and 6 and 7 equal SignFinger
			/// position entries, because the default branch of ShowFingerSign passes the process
			/// value straight through.
			/// </summary>
			Unknown = -2,
			SelectToothBrush = -1,
			BrushTeethOfUpperLeft = 0,
			BrushTeethOfUpperCenter = 1,
			BrushTeethOfUpperRight = 2,
			BrushTeethOfLowerLeft = 3,
			BrushTeethOfLowerCenter = 4,
			BrushTeethOfLowerRight = 5,
			SelectWater = 6,
			MouthWash = 7,
			Finish = 8,
		}

		private Process currentProcess = Process.Unknown;
		/// <summary>
		/// The last clamped drag y. MouthWash finishes once it reaches -200 or lower.
		/// </summary>
		private float currentY;
		private Background background;
		private Teeth[] teethes;
		private ToolPanel toolPanel;
		private ToolToothBrush toolToothBrush;
		private ToolWaterCup toolWaterCup;
		private Water water;
		private SignFinger signFinger;
		/// <summary>
		/// Starts true, so drags are ignored until Activate. Because of this, the SelectToothBrush
		/// and SelectWater steps advance only through NextProcess calls such as the one in
		/// Tool.OnPointerDown. SignFinger also reads this flag to pause its animation.
		/// </summary>
		public bool disabled = true;
		private static Container _instance = null;

		public static Container instance
		{
			get
			{
				return _instance;
			}
		}

		public Container()
		{
		}

		public override void Awake()
		{
			// Other classes reach the scene through this reference, so Awake must run before any
			// of them call instance.
			_instance = this;
		}

		private void PrepareResources()
		{
			AddPrepareAudioItem("Pavilion04/PlaqueCheck/SE_select_tool");
			AddPrepareAudioItem("Pavilion04/Brushing/VO_dirty");
			AddPrepareAudioItem("Pavilion04/Brushing/VO_let_me_see");
			AddPrepareAudioItem("Pavilion04/Brushing/VO_lets_brushing");
			AddPrepareAudioItem("Pavilion04/Brushing/VO_lets_mouth_wash");
			AddPrepareAudioItem("Pavilion04/Brushing/VO_plaque");
			AddPrepareRawImage("Pavilion04/DentalMirror/background");
			AddPrepareRawImage("Pavilion04/Brushing/water");
			AddPrepareSpriteSheet("Pavilion04/PlaqueCheck/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Brushing/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Brushing/Teeth");
		}

		public override void Prepare()
		{
			// Queues the audio, images and sprite sheets before base.Prepare runs.
			PrepareResources();
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				teethes = new Teeth[Teeth.TOTAL_AMOUNT];
				return true;
			});

			// OnPerform runs the intro once Perform has finished, so every object it uses already
			// exists.
			didPerformDelegateList.Add(OnPerform);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Escape asks for confirmation before returning to the title.
			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

			background = this.Instantiate<Background>();

			// Each tooth's index is set right after Instantiate. Teeth's prepare step reports not
			// ready while its index is still -1.
			for (int loopIndex = 0; loopIndex < teethes.Length; loopIndex++)
			{
				Teeth teeth = this.Instantiate<Teeth>();
				teeth.index = loopIndex;

				teethes[loopIndex] = teeth;
			}

			toolPanel = this.Instantiate<ToolPanel>();
			toolToothBrush = this.Instantiate<ToolToothBrush>();
			// The brush starts facing Lower for the upper teeth and is turned to Upper before the
			// lower teeth.
			toolToothBrush.direction = ToolToothBrush.Direction.Lower;
			toolWaterCup = this.Instantiate<ToolWaterCup>();
			water = this.Instantiate<Water>();
			signFinger = this.Instantiate<SignFinger>();

			this.Instantiate<Assemblies.Pavilion04.Common.ButtonPause>();

			AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
			// A pointer-down also counts as a drag start, and a pointer-up counts as a drag end,
			// so simple taps hide and re-show the finger sign.
			AddEventHandler(EventTriggerType.PointerDown, OnBeginDrag);
			AddEventHandler(EventTriggerType.Drag, OnDrag);
			AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
			AddEventHandler(EventTriggerType.PointerUp, OnEndDrag);
		}

		private void OnPerform()
		{
			sequence
				.Init("ShowBrushingContainer", false, -1)
				.Wait(1f)
				.PlayVoice("Pavilion04/Brushing/VO_plaque")
				.WaitForFinishPlayVoice()
				.PlayVoice("Pavilion04/Brushing/VO_let_me_see")
				.Add(delegate()
				{
					// Each 2.5 s wait after a scroll covers the 2 s tween before the next voice
					// starts.
					MoveDown();
				})
				.Wait(2.5f)
				.PlayVoice("Pavilion04/Brushing/VO_dirty")
				.WaitForFinishPlayVoice()
				.Add(delegate()
				{
					MoveUp();
				})
				.Wait(2.5f)
				.PlayVoice("Pavilion04/Brushing/VO_lets_brushing")
				.WaitForFinishPlayVoice()
				.Add(delegate()
				{
					toolPanel.Show();

					currentProcess = Process.SelectToothBrush;
				})
				.Run();
		}

		/// <summary>
		/// OnDrag calls this on every drag event, so each branch checks its condition and assigns
		/// the new process before starting its sequence. For example, after the upper teeth are
		/// done the process becomes BrushTeethOfLowerLeft, and later drags fail the lower-teeth
		/// test instead of restarting the transition.
		/// </summary>
		public void NextProcess()
		{
			switch (currentProcess)
			{
				case Process.SelectToothBrush:
					{
						currentProcess = Process.BrushTeethOfUpperLeft;
						toolPanel.Hide();
						toolToothBrush.Show();
						ShowFingerSign();
						Activate();
						break;
					}

				// While the upper teeth are being brushed, the process stays at
				// BrushTeethOfUpperLeft, and all three upper values share this branch.
				case Process.BrushTeethOfUpperLeft:
				case Process.BrushTeethOfUpperCenter:
				case Process.BrushTeethOfUpperRight:
					{
						if (teethes[0].brushed && teethes[1].brushed && teethes[2].brushed)
						{
							currentProcess = Process.BrushTeethOfLowerLeft;

							sequence
								.Init("BrushLowerTeeth", false, -1)
								.Add(delegate()
								{
									// Input is disabled during the 2.5 s scroll and re-enabled
									// only after the brush is shown again.
									Deactivate();
									HideFingerSign();
									toolToothBrush.Hide();
									MoveDown();
								})
								.Wait(2.5f)
								.Add(delegate()
								{
									toolToothBrush.direction = ToolToothBrush.Direction.Upper;
									toolToothBrush.Show();
									ShowFingerSign();
									Activate();
								})
								.Run();
						}

						break;
					}

				case Process.BrushTeethOfLowerLeft:
				case Process.BrushTeethOfLowerCenter:
				case Process.BrushTeethOfLowerRight:
					{
						if (teethes[3].brushed && teethes[4].brushed && teethes[5].brushed)
						{
							currentProcess = Process.SelectWater;

							sequence
								.Init("SelectWater", false, -1)
								.Add(delegate()
								{
									Deactivate();
									HideFingerSign();
									toolToothBrush.Hide();
								})
								.PlayVoice("Pavilion04/Brushing/VO_lets_mouth_wash")
								.WaitForFinishPlayVoice()
								.Add(delegate()
								{
									MoveUp();
								})
								.Wait(2.5f)
								.Add(delegate()
								{
									toolPanel.Show();
								})
								.Run();
						}

						break;
					}

				case Process.SelectWater:
					{
						// This step is reached through a tap on the tool panel, because drags are
						// disabled after the lower-teeth transition.
						toolPanel.Hide();
						toolWaterCup.Show();
						Activate();

						currentProcess = Process.MouthWash;
						ShowFingerSign();
						break;
					}

				case Process.MouthWash:
					{
						// During MouthWash the clamp in OnDrag caps y only from above, so the cup
						// can be dragged down past -200.
						if (currentY <= -200f)
						{
							currentProcess = Process.Finish;

							sequence
								.Init("MouthWash", false, -1)
								.Add(delegate()
								{
									Deactivate();
									HideFingerSign();
									toolWaterCup.Tilt();
								})
								.Wait(1f)
								.Add(delegate()
								{
									water.Show();
									MoveDown();
								})
								.Wait(2.5f)
								.Wait(2f)
								.Add(delegate()
								{
									// Stops the looping brushing sound. It then records AllClear
									// when the order option is Brushing and HalfwayPoint
									// otherwise, before switching to the Smile container. The
									// whole sequence takes 1 + 2.5 + 2 = 5.5 s.
									ResourceLoader.instance.StopSE();
									// Marks the shared game state as halfway before handing
									// control to the Smile container; a brushing order ends here.
									GameData.instance.currentProcess = GameData.instance.orderOption == GameData.OrderOption.Brushing ? GameData.Process.AllClear : GameData.Process.HalfwayPoint;
									Root.instance.ToggleContainer<Assemblies.Pavilion04.Smile.Container, Container>();
								})
								.Run();
						}

						break;
					}

				case Process.Finish:

					break;
			}
		}

		private void Activate()
		{
			disabled = false;
		}

		private void Deactivate()
		{
			disabled = true;
		}

		private void OnBeginDrag(PointerEventData eventData)
		{
			if (disabled)
				return;

			HideFingerSign();
		}

		private void OnDrag(PointerEventData eventData)
		{
			if (disabled)
				return;

			// Converts the screen position to world space, then divides by the canvas scale to get
			// canvas units.
			Vector2 position = Root.instance.camera2D.ScreenToWorldPoint(eventData.position) / Root.instance.canvasResizer.canvas.transform.localScale.x;

			// For processes below BrushTeethOfLowerLeft (including the upper teeth), y cannot fall
			// below -320. From the lower teeth onward, y cannot rise above 320. For example, a
			// drag at y = 400 during SelectWater or MouthWash is stored as 320.
			if ((int)currentProcess < (int)Process.BrushTeethOfLowerLeft)
			{
				if (position.y < -320f)
					position.y = -320f;
			}
			else
			{
				if (position.y > 320f)
					position.y = 320f;
			}

			currentY = position.y;
			if (currentProcess == Process.MouthWash)
				toolWaterCup.position = position;
			else
				toolToothBrush.Move(position);

			// Each tooth ignores the position unless it falls within its own bounds.
			for (int loopIndex = 0; loopIndex < teethes.Length; loopIndex++)
			{
				teethes[loopIndex].Check(position);
			}

			NextProcess();
		}

		private void OnEndDrag(PointerEventData eventData)
		{
			if (disabled)
				return;

			ResourceLoader.instance.StopSE();
			ShowFingerSign();
		}

		private void MoveDown()
		{
			// The background and every tooth move by the same amount over 2 s, so they stay
			// aligned. MoveUp applies the negative of the same value, so the two calls cancel each
			// other.
			float moveY = background.GetMoveY();
			background.Move(moveY);

			for (int loopIndex = 0; loopIndex < teethes.Length; loopIndex++)
			{
				teethes[loopIndex]
					.Move(moveY, 2f);
			}
		}

		private void MoveUp()
		{
			float moveY = background.GetMoveY();

			background.Move(-moveY);

			for (int loopIndex = 0; loopIndex < teethes.Length; loopIndex++)
			{
				teethes[loopIndex]
					.Move(-moveY, 2f);
			}
		}

		private void ShowFingerSign()
		{
			// Points at the first unbrushed tooth of the current row. Once all three are brushed,
			// no new position is shown.
			switch (currentProcess)
			{
				case Process.BrushTeethOfUpperLeft:
				case Process.BrushTeethOfUpperCenter:
				case Process.BrushTeethOfUpperRight:
					{
						if (!teethes[0].brushed)
						{
							signFinger.Show(0);
						}
						else if (!teethes[1].brushed)
						{
							signFinger.Show(1);
						}
						else if (!teethes[2].brushed)
						{
							signFinger.Show(2);
						}

						break;
					}

				case Process.BrushTeethOfLowerLeft:
				case Process.BrushTeethOfLowerCenter:
				case Process.BrushTeethOfLowerRight:
					{
						if (!teethes[3].brushed)
						{
							signFinger.Show(3);
						}
						else if (!teethes[4].brushed)
						{
							signFinger.Show(4);
						}
						else if (!teethes[5].brushed)
						{
							signFinger.Show(5);
						}

						break;
					}

				default:
					{
						// Passes 6 for SelectWater and 7 for MouthWash, which select the last two
						// SignFinger paths.
						signFinger.Show((int)currentProcess);
						break;
					}
			}
		}

		public void HideFingerSign()
		{
			signFinger.Hide();
		}
	}
}
