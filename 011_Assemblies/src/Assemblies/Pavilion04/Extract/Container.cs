/*
 * Runs the tooth-extraction scene as a step-by-step state machine. Perform builds every sprite.
 * Each NextProcess call then acts on the current Process value, usually by queuing a timed
 * sequence whose last step moves the state on and shows the tool panel or a pointer sign for the
 * next step. The static instance lets child sprites such as Drops and the pliers button read the
 * current step and share the pressing flag. Drag input reaches NextProcess only while the drag
 * gate is open, which the mouth-wash and new-tooth steps do. Drop and Drops supply the droplet
 * effects for the anesthesia and disinfect steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Assemblies;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities.Extensions;
using Tweens = ZennoVik.Tweens;
namespace Assemblies.Pavilion04.Extract
{
	using Image = ZennoVik.Assemblies.Core.Image;
	using Rect = ZennoVik.Assemblies.Core.Rect;
	using Data = Models.Pavilion04.GameData;
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Steps in the order NextProcess walks them; Unknown holds until the opening narration
		/// sets SelectToolAnesthesia.
		/// </summary>
		public enum Process
		{
			Unknown = -1,
			SelectToolAnesthesia,
			AnesthesiaFirst,
			AnesthesiaSecond,
			SelectToolPliers,
			ExtractDecayedTooth,
			SelectToolMouthWash,
			MouthWash,
			SelectDisinfect,
			DisinfectTooth,
			SelectNewTooth,
			IntoNewTooth
		};
		public const string RESOURCE_PREFIX = "Pavilion04/Extract/";
		private static Container _instance = null;
		private Process _currentProcess = Process.Unknown;
		/// <summary>
		/// Set to true by GaugeButtonPliers on press and back to false on release.
		/// </summary>
		private bool _pressing;
		private float _progressRate;
		/// <summary>
		/// Pointer y in canvas units from the latest enabled pointer-down or drag, compared with
		/// the MouthWash and IntoNewTooth thresholds.
		/// </summary>
		private float currentY;
		/// <summary>
		/// Drag gate; it starts closed, so every drag handler returns early until a mouth-wash or
		/// new-tooth step opens it.
		/// </summary>
		private bool disabled = true;
		private SignPointer signPointer;
		private ToolAnesthesia toolAnesthesia;
		private ToolPliersBack toolPliersBack;
		private Tooth tooth;
		private ToolPliersFront toolPliersFront;
		private Drops drops;
		private Syringe syringe;
		private Gauge gauge;
		private ToolWaterCup toolWaterCup;
		private SignFinger signFinger;
		private Water water;
		private ToolDisinfect toolDisinfect;
		private ToolPanel toolPanel;
		public Process currentProcess
		{
			get { return _currentProcess; }
			set { if (_currentProcess != value) { _currentProcess = value; } }
		}
		public bool pressing
		{
			get { return _pressing; }
			set { if (_pressing != value) { _pressing = value; } }
		}
		public float progressRate
		{
			get { return _progressRate; }
			set { _progressRate = value; }
		}
		/// <summary>
		/// Set in Awake, so the most recently awakened container is the one Drops and
		/// GaugeButtonPliers reach.
		/// </summary>
		public static Container instance => _instance;
		public override void Awake()
		{
			_instance = this;
		}
		private void PrepareResources()
		{
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_extract_little_bit");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_extracted_tooth");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_good");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_disinfect");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_extract_decayed_tooth");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_into_new_tooth");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_mouth_wash");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_one_more_time");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_power_on");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_select_anesthesia");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_select_pliers");
			AddPrepareRawImage("Pavilion04/Brushing/water");
			AddPrepareRawImage(RESOURCE_PREFIX + "background");
			AddPrepareSpriteSheet("Pavilion04/Brushing/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts02");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts03");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts04");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts05");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts06");
		}
		public override void Prepare()
		{
			PrepareResources();
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
			// OnPerform starts the opening narration once Perform has finished building the scene.
			didPerformDelegateList.Add(OnPerform);
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// Escape is routed to the root's back-to-title confirmation for this container.
			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
			this.Instantiate<Background>();
			// The back pliers are created before the tooth and the front pliers after it, so the
			// tooth sits between the two halves in creation order.
			toolPliersBack = this.Instantiate<ToolPliersBack>();
			tooth = this.Instantiate<Tooth>();
			toolAnesthesia = this.Instantiate<ToolAnesthesia>();
			toolPliersFront = this.Instantiate<ToolPliersFront>();
			this.Instantiate<ToothMask>();
			drops = this.Instantiate<Drops>();
			syringe = this.Instantiate<Syringe>();
			signPointer = this.Instantiate<SignPointer>();
			gauge = this.Instantiate<Gauge>();
			toolWaterCup = this.Instantiate<ToolWaterCup>();
			signFinger = this.Instantiate<SignFinger>();
			water = this.Instantiate<Water>();
			toolDisinfect = this.Instantiate<ToolDisinfect>();
			toolPanel = this.Instantiate<ToolPanel>();
			this.Instantiate<Assemblies.Pavilion04.Common.ButtonPause>();
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.BeginDrag, OnBeginDrag);
			// PointerDown shares the drag handler, so a plain tap also updates currentY and tries
			// to advance the step.
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnDrag);
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.Drag, OnDrag);
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.EndDrag, OnEndDrag);
		}
		/// <summary>
		/// NextProcess has no case for Unknown, so nothing reacts to input until the last step here
		/// sets SelectToolAnesthesia.
		/// </summary>
		private void OnPerform()
		{
			sequence
			.Init("ShowExtractScreen")
			.Wait(1.0f)
			.PlayVoice(RESOURCE_PREFIX + "VO_lets_extract_decayed_tooth")
			.WaitForFinishPlayVoice()
			.Wait(0.5f)
			.PlayVoice(RESOURCE_PREFIX + "VO_select_anesthesia")
			.Add(() =>
			{
				toolPanel.Show();
				currentProcess = Process.SelectToolAnesthesia;
			})
			.Run();
		}
		/// <summary>
		/// Advances the scene by one step based on currentProcess. Where a case starts a sequence,
		/// the state changes inside a sequence step, so the old state stays visible to children
		/// such as Drops until that step runs.
		/// </summary>
		public void NextProcess()
		{
			switch (currentProcess)
			{
				case Process.SelectToolAnesthesia:
					toolPanel.Hide();
					currentProcess = Process.AnesthesiaFirst;
					signPointer.Show();
					signPointer.Activate();
					break;
				// Both injections share this sequence, and its final step branches on which
				// injection just finished.
				case Process.AnesthesiaFirst:
				case Process.AnesthesiaSecond:
					sequence
					.Init("Anesthesia")
					.Add(() =>
					{
						signPointer.Deactivate();
						signPointer.Hide();
						toolAnesthesia.Show();
						syringe.Show();
					})
					.Wait(1.5f)
					.PlaySE(RESOURCE_PREFIX + "SE_anesthesia")
					.Wait(0.5f)
					.Add(() =>
					{
						syringe.Inject();
					})
					.Wait(0.5f)
					.Add(() =>
					{
						// Drops.Show chooses its placement from currentProcess, so the first and
						// second injections put the drops in different places.
						drops.Show();
					})
					.Wait(1.5f)
					.Add(() =>
					{
						ResourceLoader.instance.StopSE();
						syringe.Hide();
						toolAnesthesia.Hide();
					})
					.Add(() =>
					{
						// After the first injection the state becomes AnesthesiaSecond and the
						// pointer sign comes back for another tap; after the second injection the
						// state moves on to pliers selection.
						if (currentProcess == Process.AnesthesiaFirst)
						{
							sequence
							.Init("AnesthesiaSecond")
							.Add(() =>
							{
								currentProcess = Process.AnesthesiaSecond;
							})
							.PlayVoice(RESOURCE_PREFIX + "VO_one_more_time")
							.Wait(1.0f)
							.Add(() =>
							{
								signPointer.Show();
								signPointer.Activate();
							})
							.Run();
						}
						else
						{
							currentProcess = Process.SelectToolPliers;
							ResourceLoader.instance.PlayVoice(RESOURCE_PREFIX + "VO_select_pliers");
							toolPanel.Show();
						}
					})
					.Run();
					break;
				case Process.SelectToolPliers:
					sequence
					.Init("SelectToolPliers")
					.Add(() =>
					{
						toolPanel.Hide();
						// The state changes at the start of this sequence, so the next call takes
						// the ExtractDecayedTooth branch even while the power-on animation is
						// still running.
						currentProcess = Process.ExtractDecayedTooth;
						toolPliersBack.Show();
						toolPliersFront.Show();
					})
					.Wait(2.0f)
					.PlaySE(RESOURCE_PREFIX + "SE_lock_tooth")
					.Wait(1.0f)
					.PlayVoice(RESOURCE_PREFIX + "VO_power_on")
					.Wait(2.0f)
					.Add(() =>
					{
						gauge.Show();
						gauge.Increase();
						tooth.Vibrate();
						toolPliersBack.Vibrate();
						toolPliersFront.Vibrate();
						gauge.Activate();
					})
					.Run();
					break;
				case Process.ExtractDecayedTooth:
					sequence
					.Init("ExtractDecayedTooth")
					.Add(() =>
					{
						gauge.Deactivate();
						gauge.Hide();
						toolPliersBack.Hide();
						toolPliersFront.Hide();
						tooth.Extract();
					})
					.Wait(1.0f)
					.PlayVoice(RESOURCE_PREFIX + "VO_extracted_tooth")
					.WaitForFinishPlayVoice()
					.Wait(0.5f)
					.Add(() =>
					{
						currentProcess = Process.SelectToolMouthWash;
						ResourceLoader.instance.PlayVoice(RESOURCE_PREFIX + "VO_lets_mouth_wash");
						toolPanel.Show();
					})
					.Run();
					break;
				case Process.SelectToolMouthWash:
					toolPanel.Hide();
					signFinger.Show();
					toolWaterCup.Show();
					// Opens the drag gate; from here each pointer-down or drag calls back into
					// NextProcess with a fresh currentY.
					Activate();
					currentProcess = Process.MouthWash;
					break;
				case Process.MouthWash:
					// Waits for the pointer to reach canvas y -200 or lower: a drag at y -150
					// breaks out and nothing happens, while one at y -250 starts the rinse.
					if (currentY > -200) {
						break;
					}
					sequence
					.Init("MouthWash")
					.Add(() =>
					{
						// Closes the drag gate so later drag events return early instead of
						// re-entering this case.
						Deactivate();
						signFinger.Hide();
						toolWaterCup.Tilt();
					})
					.Wait(1.0f)
					.Add(() =>
					{
						water.Show();
					})
					.Wait(4.0f)
					.Add(() =>
					{
						// Stops the current sound effect before the disinfect narration plays.
						ResourceLoader.instance.StopSE();
					})
					.PlayVoice(RESOURCE_PREFIX + "VO_lets_disinfect")
					.Add(() =>
					{
						currentProcess = Process.SelectDisinfect;
						toolPanel.Show();
					})
					.Run();
					break;
				case Process.SelectDisinfect:
					toolPanel.Hide();
					currentProcess = Process.DisinfectTooth;
					signPointer.Show();
					signPointer.Activate();
					break;
				case Process.DisinfectTooth:
					sequence
					.Init("DisinfectTooth")
					.Add(() =>
					{
						signPointer.Deactivate();
						signPointer.Hide();
						toolDisinfect.Show();
					})
					.Wait(2.0f)
					.Add(() =>
					{
						// Three rounds of drops alternate with two disinfectant moves, each half a
						// second apart.
						drops.Show();
					})
					.Wait(0.5f)
					.Add(() =>
					{
						toolDisinfect.Move();
					})
					.Wait(0.5f)
					.Add(() =>
					{
						drops.Show();
					})
					.Wait(0.5f)
					.Add(() =>
					{
						toolDisinfect.Move();
					})
					.Wait(0.5f)
					.Add(() =>
					{
						drops.Show();
					})
					.Wait(0.5f)
					.PlayVoice(RESOURCE_PREFIX + "VO_good")
					.Add(() =>
					{
						toolDisinfect.Hide();
					})
					.Wait(2.0f)
					.PlayVoice(RESOURCE_PREFIX + "VO_lets_into_new_tooth")
					.Add(() =>
					{
						currentProcess = Process.SelectNewTooth;
						toolPanel.Show();
					})
					.Run();
					break;
				case Process.SelectNewTooth:
					sequence
					.Init("SelectNewTooth")
					.Add(() =>
					{
						toolPanel.Hide();
						currentProcess = Process.IntoNewTooth;
						// Shows the tooth sprite again, this time as the new tooth to be put in
						// place.
						tooth.Show();
					})
					.Wait(1.0f)
					.Add(() =>
					{
						signFinger.Show();
						Activate();
					})
					.Run();
					break;
				case Process.IntoNewTooth:
					// Proceeds only when the pointer is at canvas y 200 or lower: a drag at y 250
					// breaks out, while one at y 150 moves the tooth in.
					if (currentY > 200) {
						break;
					}
					sequence
					.Init("IntoNewTooth")
					.Add(() =>
					{
						Deactivate();
						signFinger.Hide();
						tooth.Move();
					})
					.Wait(3.0f)
					.Add(() =>
					{
						// Marks the shared game data as all clear before switching from this
						// container to the Smile container.
						Data.instance.currentProcess = Data.Process.AllClear;
						Root.instance.ToggleContainer<Assemblies.Pavilion04.Smile.Container, Container>();
					})
					.Run();
					break;
			}
		}
		/// <summary>
		/// The finger hint hides while the user drags and comes back on release, but only while the
		/// drag gate is open.
		/// </summary>
		private void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
		{
			if (disabled)
			{
				return;
			}
			signFinger.Hide();
		}
		private void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
		{
			if (disabled)
			{
				return;
			}
			// Converts the screen position to world space, then divides by the canvas x scale to
			// get canvas units; for example, a world y of -1 with a scale of 0.005 gives -200.
			var position = Root.instance.camera2D.ScreenToWorldPoint(eventData.position) / Root.instance.canvasResizer.canvas.transform.localScale.x;
			currentY = position.y;
			NextProcess();
		}
		private void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
		{
			if (disabled)
			{
				return;
			}
			signFinger.Show();
		}
		private void Activate()
		{
			disabled = false;
		}
		private void Deactivate()
		{
			disabled = true;
		}
		/// <summary>
		/// Unity calls this on both pause and resume. Releasing the pliers button clears pressing
		/// so a press is not left held across the pause, and OnPointerUp ignores its argument, so
		/// null is accepted.
		/// </summary>
		public void OnApplicationPause(bool pauseState)
		{
			gauge.buttonPliers.OnPointerUp(null);
		}
	}
	/// <summary>
	/// A single droplet sprite placed and mirrored by its direction; its prepare step reports not
	/// ready while direction is Unknown, and Drops sets the direction right after creating each
	/// drop.
	/// </summary>
	public class Drop : Image, IAssemblySprite
	{
		public enum Direction
		{
			Unknown = -1,
			Left,
			Right
		};
		private Direction _direction = Direction.Unknown;
		public Direction direction
		{
			get { return _direction; }
			set { if (_direction != value) { _direction = value; } }
		}
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				if (direction == Direction.Unknown)
				{
					return false;
				}
				switch (direction)
				{
					case Direction.Left:
						// The left drop sits 150 units left, tilted 45 degrees; the right drop
						// mirrors it with x scale -1 and the opposite tilt.
						position = new Vector2(-150, 0);
						rotation = new Vector3(0, 0, 45);
						break;
					case Direction.Right:
						position = new Vector2(150, 0);
						rotation = new Vector3(0, 0, -45);
						scale = new Vector3(-1, 1, 1);
						break;
				}
				return true;
			});
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
		/// <summary>
		/// Moves the drop to its lower disinfect position, x ±250 and y -200, keeping the rotation
		/// and mirroring set during preparation.
		/// </summary>
		public void InitializePosition()
		{
			switch (direction)
			{
				case Direction.Left:
					position = new Vector2(-250, -200);
					break;
				case Direction.Right:
					position = new Vector2(250, -200);
					break;
			}
		}
	}
	/// <summary>
	/// Holds a left and a right Drop under one canvas group so both fade and scale together; Show
	/// picks the placement and animation from the container's current step.
	/// </summary>
	public class Drops : Rect
	{
		private Drop left;
		private Drop right;
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				AddCanvasGroup(false, false, false);
				return true;
			});
			// Reports not ready until the canvas group added by the previous step exists.
			onPrepareDelegateList.Add(() =>
			{
				if (uCanvasGroup == null)
				{
					return false;
				}
				return true;
			});
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			left = this.Instantiate<Drop>();
			left.direction = Drop.Direction.Left;
			right = this.Instantiate<Drop>();
			right.direction = Drop.Direction.Right;
		}
		public void Show()
		{
			switch (Container.instance.currentProcess)
			{
				case Container.Process.AnesthesiaFirst:
					ShowAnesthesiaDrops();
					break;
				case Container.Process.AnesthesiaSecond:
					// The second injection moves the drops to a separate spot and starts them at
					// zero scale, so its first pulse grows from nothing.
					position = new Vector2(300, -460);
					rotation = new Vector3(0, 0, -45);
					scale = Vector3.zero;
					ShowAnesthesiaDrops();
					break;
				case Container.Process.DisinfectTooth:
					// Disinfect drops are centred at half size, and ShowDisinfectDrops then
					// spreads the two drops apart.
					position = Vector2.zero;
					rotation = Vector3.zero;
					scale = new Vector3(0.5f, 0.5f, 1);
					ShowDisinfectDrops();
					break;
			}
		}
		/// <summary>
		/// Two fade-and-grow pulses up to scale 1.1; the second pulse restarts from half scale.
		/// </summary>
		private void ShowAnesthesiaDrops()
		{
			sequence
			.Init("ShowDrops")
			.FadeIn(this, 0.25f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.ScaleTo(this, new Vector3(1.1f, 1.1f, 1), 0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.Wait(0.255f)
			.FadeOutWithWait(this, 0.25f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.Add(() =>
			{
				scale = Vector3.one * 0.5f;
			})
			.FadeIn(this, 0.25f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.ScaleTo(this, new Vector3(1.1f, 1.1f, 1), 0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.Wait(0.255f)
			.FadeOutWithWait(this, 0.25f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.Run();
		}
		/// <summary>
		/// A single pulse with both drops at their lower positions plus the disinfect sound;
		/// DisinfectTooth calls it three times.
		/// </summary>
		private void ShowDisinfectDrops()
		{
			sequence
			.Init("ShowDrops")
			.Add(() =>
			{
				left.InitializePosition();
				right.InitializePosition();
			})
			.PlaySE(Container.RESOURCE_PREFIX + "SE_desinfect")
			.FadeIn(this, 0.25f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.ScaleTo(this, new Vector3(1.1f, 1.1f, 1), 0.5f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.Wait(0.25f)
			.FadeOutWithWait(this, 0.25f, Tweens.EaseType.easeInOutSine, Tweens.LoopType.none)
			.Run();
		}
	}
}
