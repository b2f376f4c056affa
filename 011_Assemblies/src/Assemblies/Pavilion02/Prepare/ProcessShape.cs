using ZennoVik;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Assemblies.Core;

using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections;

namespace Assemblies.Pavilion02.Prepare
{
	/// <summary>
	/// Drives the meat-shaping step through Progress states: swipes, then presses, then taps.
	/// </summary>
	public class ProcessShape : Rect
	{
		/// <summary>
		/// The order matters because NextProgress advances by adding 1; _06 and _04 jump ahead
		/// themselves, and Count is never reached.
		/// </summary>
		public enum Progress
		{
			Unknown = -1,
			Progress_123456_00,
			Progress_123456_01,
			Progress_123456_02,
			Progress_123456_03,
			Progress_123456_04,
			Progress_123456_05,
			Progress_123456_06,
			Progress_1234_00,
			Progress_1234_01,
			Progress_1234_02,
			Progress_1234_03,
			Progress_1234_04,
			Progress_123_00,
			Progress_123_01,
			Progress_123_02,
			Progress_123_03,

			Count
		}

		private static ProcessShape _instance = null;
		
		private Progress _currentProgress = Progress.Unknown;
		public Progress currentProgress
		{
			get
			{
				return this._currentProgress;
			}
			set
			{
				if (this._currentProgress != value)
				{
					this._currentProgress = value;
				}
			}
		}
		
		private bool _isLock = false;
		public bool isLock
		{
			get
			{
				return this._isLock;
			}
			set
			{
				if (this._isLock != value)
				{
					this._isLock = value;
				}
			}
		}
		
		private bool _isAnimateHands = false;
		public bool isAnimateHands
		{
			get
			{
				return this._isAnimateHands;
			}
			set
			{
				if (this._isAnimateHands != value)
				{
					this._isAnimateHands = value;
				}
			}
		}
		
		public static ProcessShape instance
		{
			get
			{
				return _instance;
			}
		}

		private ProcessShapeHandPanel handPanel;

		public override void Awake ()
		{
			_instance = this;
		}
		
		public override void Prepare ()
		{
			base.Prepare ();

			this.onPrepareDelegateList.Add(() => {
				this.AddCanvasGroup();

				return true;
			});

			this.onPrepareDelegateList.Add(() => {
				if (this.uCanvasGroup == null)
				{
					return false;
				}
				return true;
			});

			this.didPerformDelegateList.Add(this.OnPerform);
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());
			
			this.Instantiate<ProcessShapeBackground>();

			this.handPanel = this.Instantiate<ProcessShapeHandPanel>();

			this.AddEventHandler(EventTriggerType.BeginDrag, this.OnBeginDrag);
			this.AddEventHandler(EventTriggerType.Drag, this.OnDrag);
		}

		private void OnPerform()
		{
			this.StartCoroutine(this.NextProgress());
		}

		float startX;
		float startY;

		public void OnBeginDrag(PointerEventData eventData)
		{
			this.startX = eventData.position.x;
			this.startY = eventData.position.y;
		}

		public void OnDrag(PointerEventData eventData)
		{
			switch (this.currentProgress)
			{
				case Progress.Progress_123456_00:
				case Progress.Progress_123456_02:
				case Progress.Progress_123456_04:
				case Progress.Progress_1234_01:
					// A swipe counts once it passes 50 pixels from the drag start in the required
					// direction. The lock drops repeats while a step runs.
					if (50 < this.startX - eventData.position.x)
					{
						this.StartCoroutine(this.NextProgress());
					}
					break;
				
				case Progress.Progress_123456_01:
				case Progress.Progress_123456_03:
				case Progress.Progress_123456_05:
				case Progress.Progress_1234_03:
					if (50 < eventData.position.x - this.startX)
					{
						this.StartCoroutine(this.NextProgress());
					}
					break;
					
				case Progress.Progress_1234_00:
					if (50 < this.startY - eventData.position.y)
					{
						this.StartCoroutine(this.NextProgress());
					}
					break;
				
				case Progress.Progress_1234_02:
					if (50 < eventData.position.y - this.startY)
					{
						this.StartCoroutine(this.NextProgress());
					}
					break;
			}
		}

		public void CallNextProgress()
		{
			this.StartCoroutine(this.NextProgress());
		}

		IEnumerator NextProgress()
		{	
			if (this.isLock)
			{
				yield break;
			}
			this.isLock = true;
			
			this.isAnimateHands = true;
			this.PerformProgress();
			// Waits until something other than this method clears isAnimateHands, which marks the
			// end of the hand animation.
			while (this.isAnimateHands == true)
			{
				yield return null;
			}
			
			// The enum value moves up by one regardless of which input triggered the step.
			this.currentProgress = this.currentProgress + 1;
			this.PrepareProgress();
		}

		private void PerformProgress()
		{
			switch (this.currentProgress)
			{
				case Progress.Unknown:
					this.isAnimateHands = false;
					return;
				// Tap states 123_xx have no drag case here; they advance only through
				// CallNextProgress.
				case Progress.Progress_123456_00:
				case Progress.Progress_123456_01:
				case Progress.Progress_123456_02:
				case Progress.Progress_123456_03:
				case Progress.Progress_123456_04:
				case Progress.Progress_123456_05:
				case Progress.Progress_123456_06:
					Container.instance.HideArrowSign();
					this.handPanel.SwitchHands();
					break;
				case Progress.Progress_1234_00:
				case Progress.Progress_1234_01:
				case Progress.Progress_1234_02:
				case Progress.Progress_1234_03:
				case Progress.Progress_1234_04:
					Container.instance.StopFingerSignMove();
					this.handPanel.PressHands();
					break;
				case Progress.Progress_123_00:
				case Progress.Progress_123_01:
				case Progress.Progress_123_02:
					Container.instance.HideTargetSign();
					this.handPanel.PutHand();
					break;
			}
		}

		private void PrepareProgress()
		{
			switch (this.currentProgress)
			{
				case Progress.Progress_123456_00:
					this.sequence.InitOrLoad("PlayVoices")
						.PlayVoice("Pavilion02/Prepare/VO_26_cook3")
						.WaitForFinishPlayVoice()
						.PlayVoice("Pavilion02/Prepare/VO_27_fight6")
						.Run();
					
					this.sequence.InitOrLoad("ShowSwitchHands")
						.AddWithWait(() => {
							Container.instance.ShowNextProgress();
							
							this.handPanel.ShowHands();
							
							return 1f;
						})
						.Add(() => {
							this.handPanel.ShowMeat();
							this.handPanel.ShowArrowSign(false);
							
							this.isLock = false;
						})
						.Run();
					break;
				case Progress.Progress_123456_01:
				case Progress.Progress_123456_02:
				case Progress.Progress_123456_03:
				case Progress.Progress_123456_04:
				case Progress.Progress_123456_05:
					// An extra voice plays before the last two swipes.
					if (this.currentProgress == Progress.Progress_123456_04)
					{
						ResourceLoader.instance.PlayVoice("Pavilion02/Prepare/VO_30_fight7", true);
					}
					this.sequence.InitOrLoad("ShowNextSwitchHands")
						.AddWithWait(() => {
							Container.instance.ShowNextProgress();
							this.handPanel.ShowArrowSign(true);
							
							return 0.25f;
						})
						.Add(() => {
							this.isLock = false;
						})
						.Run();
					break;
				case Progress.Progress_123456_06:
					this.sequence.Init("ShowPressHands")
						.AddWithWait(() => {
							Container.instance.ShowNextProgress();
							Container.instance.HideArrowSign();
							return 1f;
						})
						.AddWithWait(() => {
							Container.instance.HideProgress();
							return 1f;
						})
						.AddWithWait(() => {
							// State 06 has no input, so the sequence moves straight to the first
							// press state.
							this.currentProgress = Progress.Progress_1234_00;

							Container.instance.ShowNextProgress();
							
							this.handPanel.ShowFingerSign();
							
							return 0.5f;
						})
						.Add(() => {
							this.isLock = false;
						})
						.Run();
					break;
				case Progress.Progress_1234_00:
					break;
				case Progress.Progress_1234_01:
				case Progress.Progress_1234_02:
				case Progress.Progress_1234_03:
					this.sequence.InitOrLoad("ShowNextPressHands")
						.AddWithWait(() => {
							Container.instance.ShowNextProgress();
							
							this.handPanel.ShowFingerSign();
							
							return 0.25f;
						})
						.Add(() => {
							this.isLock = false;
						})
						.Run();
					break;
				case Progress.Progress_1234_04:
					this.sequence.Init("ShowPutHand")
						.AddWithWait(() => {
							Container.instance.ShowNextProgress();
							Container.instance.StopFingerSignMove();
							return 1f;
						})
						.AddWithWait(() => {
							Container.instance.HideProgress();
							return 1f;
						})
						.AddWithWait(() => {
							// The same kind of jump as above, from the last press state into the
							// tap states.
							this.currentProgress = Progress.Progress_123_00;

							Container.instance.ShowNextProgress();
							
							this.handPanel.BlinkTargetSign();
							
							return 0.5f;
						})
						.Add(() => {
							this.isLock = false;
							Container.instance.ActivateTargetSign();
						})
						.Run();
					break;
				case Progress.Progress_123_01:
				case Progress.Progress_123_02:
					this.sequence.InitOrLoad("ShowNextPutHand")
						.AddWithWait(() => {
							Container.instance.ShowNextProgress();
							
							this.handPanel.BlinkTargetSign();
							
							return 0.5f;
						})
						.Add(() => {
							this.isLock = false;
							Container.instance.ActivateTargetSign();
						})
						.Run();
					break;
				case Progress.Progress_123_03:
					// Ends the step by switching to the grill container about 6 seconds after the
					// finishing sound.
					this.sequence.Init("FinishPrepare")
						.PlaySE("Pavilion02/Prepare/SE_40_finish")
						.PlayVoice("Pavilion02/Prepare/VO_27_fight10")
						.AddWithWait(() => {
							Container.instance.ShowNextProgress();
							Container.instance.HideTargetSign();
							
							return 1f;
						})
						.AddWithWait(() => {
							Container.instance.HideProgress();
							return 1f;
						})
						.Wait(4f)
						.Add(() => {
							Root.instance.ToggleContainer<
								Assemblies.Pavilion02.Grill.Container,
								Container
							>();
						})
						.Run();
					break;
			}
		}
    }
}
