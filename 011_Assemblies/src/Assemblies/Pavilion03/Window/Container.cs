/*
 * Runs the window-cleaning minigame. A random dirt variant from 1 to 3 chooses which Dirts sprite
 * sheet is loaded, and each Dirt piece reads the same variant through the static instance. After
 * the intro voice the screen is activated. Pointer down and drag move the dust cloth and pass
 * every drag point to Dirts.Wipe. Each piece wiped clean calls Wiped, which plays a hint on the
 * third call and finishes the screen on the fifth. The disabled and dragging flags keep input
 * inert before activation and after completion.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Assemblies.Common.Achievement;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion03.Window
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public const string RESOURCE_PREFIX = "Pavilion03/Window/";

		/// <summary>
		/// Set when a drag begins and cleared when it ends. It lets the paired begin and end events
		/// act only once.
		/// </summary>
		private bool dragging;

		static private Container _instance = null;
		static public Container instance {
			get {
				return _instance;
			}
		}

		/// <summary>
		/// -1 means no variant has been chosen yet.
		/// </summary>
		private int _dirtTypeIndex = -1;
		public int dirtTypeIndex
		{
			get{
				if(_dirtTypeIndex == -1){
					// The integer Random.Range excludes its maximum, so the result is 0 to 2, and
					// adding 1 gives 1 to 3. The value is cached, so the sheet loaded here and the
					// image names built by the Dirt pieces match.
					_dirtTypeIndex = Random.Range(0,3) + 1;
				}
				return _dirtTypeIndex;
			}
			set{
				if(_dirtTypeIndex != value){
					_dirtTypeIndex = value;
				}
			}
		}

		/// <summary>
		/// Counts the dirt pieces wiped clean, as reported through Wiped.
		/// </summary>
		private int wipedAmount;
		/// <summary>
		/// Starts as true so that no input is taken until Activate runs. It is set again when all
		/// the dirt is gone.
		/// </summary>
		private bool disabled = true;
		private Dirts dirts;
		private DustCloth dustCloth;
		private Assemblies.Pavilion03.Common.ParticleTwinkleWhite particleTwinkleWhite;
		private Assemblies.Pavilion03.Common.ParticleTwinkleYellow particleTwinkleYellow;
		private Assemblies.Pavilion03.Common.ButtonPause buttonPause;

		#region implemented abstract members of Container

		public override void Awake()
		{
			_instance = this;
		}

		void PrepareResources()
		{
			AddPrepareAudioItem(RESOURCE_PREFIX + "BGM_work");
			AddPrepareAudioItem("Pavilion03/Common/SE_finish");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_lets_window_cleaning");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_wipe_finish");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_wipe_little_bit");
			AddPrepareAudioItem(RESOURCE_PREFIX + "SE_wipe");
			AddPrepareRawImage(RESOURCE_PREFIX + "background");
			AddPrepareSpriteSheet("Pavilion03/Common/Parts01");
			// D2 pads to two digits, so variant 2 loads "Dirts02". If no variant has been chosen
			// yet, this read chooses it.
			AddPrepareSpriteSheet(RESOURCE_PREFIX + string.Format("Dirts{0:D2}",dirtTypeIndex));
		}

		public override void Prepare()
		{
			PrepareResources();
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				return true;
			});
			didPerformDelegateList.Add(OnPerform);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			ResourceLoader.instance.PlayBGM(RESOURCE_PREFIX + "BGM_work");
			
			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this,KeyCode.Escape,Root.instance.ConfirmBackToTitle<Container>);

			this.Instantiate<Background>();
			this.Instantiate<Wipers>();
			
			dirts = this.Instantiate<Dirts>();
			dustCloth = this.Instantiate<DustCloth>();
			particleTwinkleWhite = this.Instantiate<Assemblies.Pavilion03.Common.ParticleTwinkleWhite>();
			particleTwinkleYellow = this.Instantiate<Assemblies.Pavilion03.Common.ParticleTwinkleYellow>();
			buttonPause = this.Instantiate<Common.ButtonPause>();

			// PointerDown also goes to OnBeginDrag, so a touch moves the cloth at once. PointerUp
			// also goes to OnEndDrag, so a tap without a drag still ends. The dragging flag keeps
			// each pair from acting twice.
			AddEventHandler(EventTriggerType.BeginDrag,OnBeginDrag);
			AddEventHandler(EventTriggerType.PointerDown,OnBeginDrag);
			AddEventHandler(EventTriggerType.Drag,OnDrag);
			AddEventHandler(EventTriggerType.EndDrag,OnEndDrag);
			AddEventHandler(EventTriggerType.PointerUp,OnEndDrag);
		}

		void OnPerform()
		{
			sequence
				.Init("ShowWindowScreen",false,-1)
				.Wait(1)
				.PlayVoice(RESOURCE_PREFIX + "VO_lets_window_cleaning")
				.Add(()=>{
					// Input is turned on about 1 s after the screen performs, once the intro voice
					// has been started.
					Activate();
				})
				.Run();
		}
		#endregion

		public void Wiped()
		{
			wipedAmount++;
			// Only the third and fifth calls do anything; other counts are ignored.
			switch(wipedAmount){
				case 3:
					ResourceLoader.instance.PlayVoice(RESOURCE_PREFIX + "VO_wipe_little_bit");
					break;
				case 5:
					sequence
						.Init("WipedAllDirts",false,-1)
						.Add(()=>{
							// The pause button is removed and input disabled before the finish
							// effects, so the player can neither pause nor keep wiping during the
							// outro.
							Destroy(buttonPause.gameObject);
							Deactivate();
							
							dustCloth.Hide();

							particleTwinkleWhite.Play();
							particleTwinkleYellow.Play();
						})
						.PlaySE("Pavilion03/Common/SE_finish")
						.PlayVoice(RESOURCE_PREFIX + "VO_wipe_finish")
						.WaitForFinishPlayVoice()
						.Wait(1)
						.Add(()=>{
							// Reached only after the finish voice has ended plus 1 s. It then
							// hands over to the fuel-nozzle container.
							Root.instance.ToggleContainer<Assemblies.Pavilion03.SelectFuelNozzle.Container,Container>();
						})
						.Run();
					break;
				default:
					break;
			}
		}

		// Event Handling
		Vector2 GetCurrentPosition(PointerEventData eventData)
		{
			// Maps the pointer to world space with the 2D camera, then divides by the canvas X
			// scale to get the centred units that the Dirt bounds use. For example, world (2, 1)
			// at scale 0.005 becomes (400, 200).
			return (Vector2)Root.instance.camera2D.ScreenToWorldPoint(eventData.position) / Root.instance.canvasResizer.canvas.transform.localScale.x;
		}

		void Activate()
		{
			disabled = false;
		}

		void Deactivate()
		{
			disabled = true;
		}

		void OnBeginDrag(PointerEventData eventData)
		{
			// Ignores a second begin, such as BeginDrag after PointerDown.
			if(disabled || dragging){
				return;
			}
			dragging = true;
			dustCloth.Move(GetCurrentPosition(eventData));
		}

		void OnDrag(PointerEventData eventData)
		{
			if(disabled || !dragging){
				return;
			}
			// Each drag point both moves the cloth and counts toward any dirt under it.
			dustCloth.Move(GetCurrentPosition(eventData));
			dirts.Wipe(GetCurrentPosition(eventData));
		}

		void OnEndDrag(PointerEventData eventData)
		{
			if(disabled || !dragging){
				return;
			}
			dragging = false;
		}

		public void OnApplicationPause(bool pauseStatus)
		{
			// Ends any drag while the screen is active. OnEndDrag never reads its argument, so
			// null is passed.
			if(disabled == false){
				OnEndDrag(null);
			}
		}
	}
}
