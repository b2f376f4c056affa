/*
 * Runs the tyre-change screen. The Container builds the car, tyres, lift button, finger hint,
 * balloon, particles and pause button, then drives each stage with named sequences. The player
 * lifts the car, presses the four old tyres in turn to remove them (right pair first, then left),
 * and then drags each new tyre onto a TargetArea placed where the lifted old tyre stood. Tyres
 * keeps currentTyreIndex as the one cursor for which tyre and area are live: Except and Fasten
 * advance it after a delay, and Move resets it to 0. A press on a draggable Tyre sets
 * Container.dragged, and TargetArea fastens only while that flag is true; the fourth fastened tyre
 * marks the order complete and switches to the order screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion03.OptionTyre {

	/// <summary>
	/// Scene root for the tyre stage. Awake publishes it as the static instance, and Tyre and
	/// TargetArea event handlers call back into it through that instance, so they reach whichever
	/// container woke most recently.
	/// </summary>
	public class Container : ZennoVik.Assemblies.Core.Container {

        /// <summary>
        /// Path prefix for this stage's own assets. Tyres also uses it for the wrench sound; shared
        /// assets are named under Pavilion03/Common/ in full.
        /// </summary>
        public const string RESOURCE_PREFIX = "Pavilion03/OptionTyre/";

		private static Container _instance = null;

		/// <summary>
		/// True from a press on a draggable new tyre until its pointer-up, end-drag or an app
		/// pause. TargetArea.OnPointerEnter ignores entries while it is false, so moving over a
		/// target without holding a tyre fastens nothing.
		/// </summary>
		private bool _dragged = false;
		public bool dragged {
			get { return this._dragged; }
			set {
				if (this._dragged != value) { this._dragged = value; }
			}
		}

        /// <summary>
        /// Child references kept from Perform so the stage sequences can drive them; they are null
        /// until Perform has run.
        /// </summary>
        private Car   car    ;
        private Tyres tyres  ;
        private ButtonLiftUp      buttonLiftUp     ;
        private SignFinger        signFinger       ;
        private Assemblies.Pavilion03.Common.Balloon             balloon          ;
        private Assemblies.Pavilion03.Common.ParticleTwinkleWhite     particleTwinkleWhite   ;
        private Assemblies.Pavilion03.Common.ParticleTwinkleYellow    particleTwinkleYellow   ;
        private Assemblies.Pavilion03.Common.ButtonPause         buttonPause  ;


		public static Container instance {
			get { return _instance; }
		}

		/// <summary>
		/// Sets the static instance before Perform creates the children whose handlers read it.
		/// </summary>
		public override void Awake() {
			_instance = this;
		}

		/// <summary>
		/// Queues every sound, image and sprite sheet the stage uses. The car image depends on the
		/// selected car's index, formatted with two digits; for example, index 3 gives
		/// car_right_03.
		/// </summary>
		private void PrepareResources() {
            this.AddPrepareAudioItem(                "Pavilion03/Common/SE_finish"                           );
            this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_cheer_up"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_excepted_old_tyres"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_finish"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_good"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_last_spurt"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_last_tyre"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_lets_except_left_tyres"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_lets_except_right_tyres"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_lets_fasten_new_tyres"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_lets_lift_up"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_ready"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "VO_right_on"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "SE_lift_up"                             );
		    this.AddPrepareAudioItem(                        RESOURCE_PREFIX + "SE_wrench"                             );
            this.AddPrepareRawImage(                 "Pavilion03/Common/background"                       );
		    this.AddPrepareRawImage(                         "Pavilion03/Common/lift"                             );
		    this.AddPrepareRawImage(                         RESOURCE_PREFIX + "car_right_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index) );
		    this.AddPrepareSpriteSheet(                      "Pavilion03/Common/Parts01"                             );
		    this.AddPrepareSpriteSheet(                      RESOURCE_PREFIX + "Parts01"                      );
		}

		/// <summary>
		/// Resources are queued first, then base.Prepare runs. OnPerform is added to
		/// didPerformDelegateList, and it uses balloon, car, tyres and buttonLiftUp, which exist
		/// only after Perform has instantiated them.
		/// </summary>
		public override void Prepare() {
			PrepareResources();
			base.Prepare();
			this.onPrepareDelegateList.Add(() => {
				return true;
			});
			this.didPerformDelegateList.Add(this.OnPerform);
		}

		public override IEnumerator Perform() {
			yield return StartCoroutine(base.Perform());
            // Binds Escape to this container, so the back-to-title confirmation can be reached at
            // any stage of the screen.
            Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
			// The background is instantiated but not stored, because no later step addresses it.
			this.Instantiate<Background> ();
			this.car   = this.Instantiate<Car>  ();
			this.tyres = this.Instantiate<Tyres>();
			this.buttonLiftUp      = this.Instantiate<ButtonLiftUp>     ();
			this.signFinger        = this.Instantiate<SignFinger>       ();
			this.balloon           = this.Instantiate<Pavilion03.Common.Balloon>          ();
			this.particleTwinkleWhite   = this.Instantiate<Pavilion03.Common.ParticleTwinkleWhite>   ();
			this.particleTwinkleYellow   = this.Instantiate<Pavilion03.Common.ParticleTwinkleYellow>   ();
			this.buttonPause       = this.Instantiate<Common.ButtonPause>      ();
        }

        /// <summary>
        /// Opening stage: shows the balloon, the right side of the car and tyres 0 and 1. After a
        /// one-second wait it plays the lift prompt, then makes the lift button pulse and take
        /// input.
        /// </summary>
        private void OnPerform() {
            this.sequence.Init("ShowOptionTyreScreen").
                          Add(() => {
                              this.balloon.Show();
                              this.car.ShowRightBody();
                              this.tyres.ShowRightSide();
                          }).
                          Wait(1f).
                          PlayVoice(RESOURCE_PREFIX + "VO_lets_lift_up").
                          Add(() => {
                              this.buttonLiftUp.Pump();
                              this.buttonLiftUp.Activate();
                          }).
                          Run();
        }

        /// <summary>
        /// Lifts the car and all four tyres; each tyre rises 130 units over 1 s. The 2 s wait lets
        /// that move finish before the target areas are created, so each TargetArea copies its
        /// tyre's raised position, which is where the new tyres are later dragged. It ends by
        /// pointing the finger at tyre currentTyreIndex, which is still 0 here, and by making that
        /// tyre receive presses.
        /// </summary>
        public void LiftUpBody() {
            this.sequence.Init("LiftUpBody").
                          Add(() => {
                              this.buttonLiftUp.Deactivate();
                              this.buttonLiftUp.Stop();
                              this.car.LiftUpBody();
                              this.tyres.LiftUp();
                          }).
                          Wait(2f).
                          Add(() => {
                              this.buttonLiftUp.Disable();
                              this.tyres.InitializeTargetAreaPositions();
                              ResourceLoader.instance.PlaySE("Pavilion03/Common/SE_finish");
                          }).
                          PlayVoice(RESOURCE_PREFIX + "VO_ready").
                          WaitForFinishPlayVoice().
                          Wait(0.5f).
                          PlayVoice(RESOURCE_PREFIX + "VO_lets_except_right_tyres").
                          Add(() => {
                              this.buttonLiftUp.Hide();
                              this.signFinger.Show(this.tyres.currentTyreIndex);
                              this.tyres.Activate();
                          }).
                          Run();
        }

        /// <summary>
        /// Called with the index of the pressed old tyre. Each case turns off input, hides the hint
        /// and starts Tyres.Except, which advances currentTyreIndex after 1.5 s. The following 2.5
        /// s wait outlasts that delay, so the later Activate enables the next tyre and not the one
        /// just removed. The cases differ in the voice line and in which side is shown.
        /// </summary>
        public void ExceptOldTyre(int index) {
            switch (index) {
            case 0:
                this.sequence.Init("ExceptFirstOldTyre").
                              PlayVoice(RESOURCE_PREFIX + "VO_good").
                              Add(() => {
                                  this.tyres.Deactivate();
                                  this.signFinger.Hide();
                                  this.tyres.Except();
                              }).
                              Wait(2.5f).
                              Add(() => {
                                  // index + 1 is the hint slot of the next tyre. It reaches at
                                  // most 3 in these cases, which stays within SignFinger's four
                                  // positions.
                                  this.signFinger.Show(index + 1);
                                  this.tyres.Activate();
                              }).
                              Run();
                break;
            case 1:
                this.sequence.Init("ExceptSecondOldTyre").
                              PlayVoice(RESOURCE_PREFIX + "VO_lets_except_left_tyres").
                              Add(() => {
                                  this.tyres.Deactivate();
                                  this.signFinger.Hide();
                                  this.tyres.Except();
                              }).
                              Wait(2.5f).
                              Add(() => {
                                  // After the second right tyre is removed, the view turns to the
                                  // left body, and tyres 2 and 3 appear for removal.
                                  this.car.ShowLeftBody();
                                  this.tyres.ShowLeftSide();
                                  this.signFinger.Show(index + 1);
                                  this.tyres.Activate();
                              }).
                              Run();
                break;
            case 2:
                this.sequence.Init("ExceptThirdOldTyre").
                              PlayVoice(RESOURCE_PREFIX + "VO_cheer_up").
                              Add(() => {
                                  this.tyres.Deactivate();
                                  this.signFinger.Hide();
                                  this.tyres.Except();
                              }).
                              Wait(2.5f).
                              Add(() => {
                                  this.signFinger.Show(index + 1);
                                  this.tyres.Activate();
                              }).
                              Run();
                break;
            // After the last old tyre, no tyre is activated for removal. Tyres.Move lines all four
            // tyres up as new ones and resets the cursor to 0. The first new tyre then becomes
            // draggable, and the hint glides from that tyre to its target area.
            case 3:
                this.sequence.Init("ExceptForthOldTyre").
                              Add(() => {
                                  this.tyres.Deactivate();
                                  this.signFinger.Hide();
                                  this.tyres.Except();
                              }).
                              Wait(1f).
                              Add(() => {
                                  ResourceLoader.instance.PlaySE("Pavilion03/Common/SE_finish");
                              }).
                              PlayVoice(RESOURCE_PREFIX + "VO_excepted_old_tyres").
                              WaitForFinishPlayVoice().
                              Wait(0.5f).
                              PlayVoice(RESOURCE_PREFIX + "VO_lets_fasten_new_tyres").
                              Add(() => {
                                  this.car.ShowRightBody();
                                  this.tyres.Move();
                              }).
                              Wait(1f).
                              Add(() => {
                                  this.signFinger.Show(this.tyres.GetTyrePosition(), this.tyres.GetTargetAreaPosition());
                                  this.tyres.ActivateTargetArea();
                                  this.tyres.ActivateWithDraggable();
                              }).
                              Run();
                break;
            }
        }

        /// <summary>
        /// Reached from TargetArea.OnPointerEnter with that area's index while a tyre is held. Each
        /// case stops the drag and the target, and Tyres.Fasten slides the tyre onto its area and
        /// advances currentTyreIndex after 2 s. That happens before the 2.5 s wait ends, so the
        /// re-activation and the hint go to the next tyre and area.
        /// </summary>
        public void FastenNewTyre(int index) {
            switch (index) {
            case 0:
                this.sequence.Init("FastenFirstNewTyre").
                              PlayVoice(RESOURCE_PREFIX + "VO_right_on").
                              Add(() => {
                                  this.tyres.DeactivateWithDraggable();
                                  this.tyres.DeactivateTargetArea();
                                  this.signFinger.Hide();
                                  this.tyres.Fasten();
                              }).
                              Wait(2.5f).
                              Add(() => {
                                  this.signFinger.Show(this.tyres.GetTyrePosition(), this.tyres.GetTargetAreaPosition());
                                  this.tyres.ActivateTargetArea();
                                  this.tyres.ActivateWithDraggable();
                              }).
                              Run();
                break;
            case 1:
                this.sequence.Init("FastenSecondNewTyre").
                              PlayVoice(RESOURCE_PREFIX + "VO_last_spurt").
                              Add(() => {
                                  this.tyres.DeactivateWithDraggable();
                                  this.tyres.DeactivateTargetArea();
                                  this.signFinger.Hide();
                                  this.tyres.Fasten();
                              }).
                              Wait(2.5f).
                              Add(() => {
                                  // With both right tyres fastened, the view turns to the left
                                  // body, and tyres 0 and 1 are hidden because they belong to the
                                  // right view.
                                  this.car.ShowLeftBody();
                                  this.tyres.HideRightSide();
                                  this.signFinger.Show(this.tyres.GetTyrePosition(), this.tyres.GetTargetAreaPosition());
                                  this.tyres.ActivateTargetArea();
                                  this.tyres.ActivateWithDraggable();
                              }).
                              Run();
                break;
            case 2:
                this.sequence.Init("FastenThirdNewTyre").
                              PlayVoice(RESOURCE_PREFIX + "VO_last_tyre").
                              Add(() => {
                                  this.tyres.DeactivateWithDraggable();
                                  this.tyres.DeactivateTargetArea();
                                  this.signFinger.Hide();
                                  this.tyres.Fasten();
                              }).
                              Wait(2.5f).
                              Add(() => {
                                  this.signFinger.Show(this.tyres.GetTyrePosition(), this.tyres.GetTargetAreaPosition());
                                  this.tyres.ActivateTargetArea();
                                  this.tyres.ActivateWithDraggable();
                              }).
                              Run();
                break;
            // Final tyre: the pause button is destroyed before the finishing steps. The twinkle
            // particles play for 5 s, the game process is recorded as OrderComplete, and the Order
            // container then replaces this one.
            case 3:
                this.sequence.Init("FastenForthNewTyre").
                              Add(() => {
                                  Destroy(this.buttonPause.gameObject);
                                  this.tyres.DeactivateWithDraggable();
                                  this.tyres.DeactivateTargetArea();
                                  this.signFinger.Hide();
                                  this.tyres.Fasten();
                              }).
                              Wait(1f).
                              PlaySE("Pavilion03/Common/SE_finish").
                              PlayVoice(RESOURCE_PREFIX + "VO_finish").
                              Add(() => {
                                  this.particleTwinkleWhite.Play();
                                  this.particleTwinkleYellow.Play();
                              }).
                              Wait(5f).
                              Add(() => {
                                  this.particleTwinkleWhite.Stop();
                                  this.particleTwinkleYellow.Stop();
                                  Models.Pavilion03.GameData.instance.process = Models.Pavilion03.GameData.Process.OrderComplete;
                                  Root.instance.ToggleContainer<Assemblies.Pavilion03.Order.Container, Container>();
                              }).
                              Run();
                break;
            }
        }
    }

    /// <summary>
    /// Semi-transparent hand hint. Both Show overloads run under the sequence name that Hide looks
    /// up and stops.
    /// </summary>
    public class SignFinger : ZennoVik.Assemblies.Core.Image, IAssemblySprite {
        /// <summary>
        /// Hint spots for old tyres 0 to 3, each about 150 units above and 20 to 25 units right of
        /// the matching Tyre.POSITION_LIST entry; for example, tyre 0 at (570, -510) gets (595,
        /// -360). The index passed to Show must be 0 to 3.
        /// </summary>
        private static Vector2[] POSITION_LIST = new Vector2[ 4 ] {
            new Vector2( 595f, -360f),
            new Vector2(-585f, -360f),
            new Vector2( 600f, -360f),
            new Vector2(-580f, -360f)
        };

		public override void Prepare() {
			base.Prepare();
			this.onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return StartCoroutine(base.Perform());
		}

        /// <summary>
        /// Removal hint: appears at 0.8 opacity over the given tyre's fixed spot and fades out over
        /// 2 s with an ease-out.
        /// </summary>
        public void Show(int index) {
            this.position = POSITION_LIST[index];
            this.sequence.InitOrLoad("ShowFingerSign", true).
                          Add(() => {
                              this.alpha = 0.8f;
                          }).
                          FadeOutWithWait(this, 2f, ZennoVik.Tweens.EaseType.easeOutQuad).
                          Run();
        }

        /// <summary>
        /// Drag hint: jumps to from at 0.8 opacity, glides to to over 1.5 s, then fades over 1.5 s.
        /// Tyres supplies both points in root-local coordinates.
        /// </summary>
        public void Show(Vector3 from, Vector3 to) {
            this.sequence.InitOrLoad("ShowFingerSign", true).
                          Add(() => {
                              this.position = from;
                              this.alpha = 0.8f;
                          }).
                          MoveTo(this, to, 1.5f).
                          FadeOutWithWait(this, 1.5f).
                          Run();
        }

        /// <summary>
        /// Does nothing if no hint has been shown yet. Otherwise it stops the running hint and
        /// forces it invisible.
        /// </summary>
        public void Hide() {
            if (this.sequence.Exists("ShowFingerSign")) {
                this.sequence.Load("ShowFingerSign").StopImmediately();
                this.alpha = 0f;
            }
        }
    }

    /// <summary>
    /// Drop zone over one wheel position. When the pointer enters it while Container.dragged is
    /// true, the new tyre with the same index is fastened.
    /// </summary>
    public class TargetArea : ZennoVik.Assemblies.Core.Rect {
		private int _index = -1;
		public int index {
			get { return this._index; }
			set {
				if (this._index != value) { this._index = value; }
			}
		}

		public override void Prepare() {
			base.Prepare();
			this.onPrepareDelegateList.Add(() => {
                // Reports not ready while index is still -1; Tyres assigns the index right after
                // instantiating the area.
                if (this.index == -1) { return false; }
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return StartCoroutine(base.Perform());
		    // Uses PointerEnter rather than a drop event, so the fastening starts as soon as the
		    // pointer of a held tyre reaches the area.
		    this.AddEventHandler(EventTriggerType.PointerEnter, this.OnPointerEnter);
        }

        public void SetPosition(Vector2 position) {
            this.position = position;
        }

        public void Activate() {
            this.eventReceivable = true;
        }

        public void Deactivate() {
            this.eventReceivable = false;
        }

        private void OnPointerEnter(PointerEventData eventData) {
            if (!Container.instance.dragged) { return; }
            Container.instance.FastenNewTyre(this.index);
        }
    }

    /// <summary>
    /// One wheel, which serves first as an old tyre and later as a new one. Until it has a
    /// Draggable, a press asks the Container to remove it; after ActivateWithDraggable, a press
    /// marks a drag in progress.
    /// </summary>
    public class Tyre : ZennoVik.Assemblies.Core.Image, IAssemblySprite {
        private ZennoVik.Behaviours.Draggable draggable;
        /// <summary>
        /// Starting spots for indices 0 to 3. Pairs 0–1 and 2–3 are the wheels of the right and
        /// left views, and their x values roughly mirror each other around 0.
        /// </summary>
        private static Vector2[] POSITION_LIST = new Vector2[ 4 ] {
            new Vector2( 570f, -510f),
            new Vector2(-610f, -510f),
            new Vector2( 580f, -510f),
            new Vector2(-600f, -510f)
        };

  
		private int _index = -1;
		public int index {
			get { return this._index; }
			set {
				if (this._index != value) { this._index = value; }
			}
		}

        public override void Prepare() {
			base.Prepare();
			this.onPrepareDelegateList.Add(() => {
                // The position can be set only after the owner has assigned index, so preparation
                // reports not ready until then.
                if (this.index == -1) { return false; }
                this.position = POSITION_LIST[this.index];
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return StartCoroutine(base.Perform());
		    this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
		    this.AddEventHandler(EventTriggerType.PointerUp  , this.OnPointerUp  );
		    this.AddEventHandler(EventTriggerType.EndDrag    , this.OnEndDrag    );
		}

        public void Show() {
            this.alpha = 1f;
        }

        public void Hide() {
            this.alpha = 0f;
        }

        /// <summary>
        /// Rises 130 units in 1 s, linearly, in step with the car body's lift.
        /// </summary>
        public void LiftUp() {
            this.sequence.Init("LiftUp", true, 2).
                          MoveByYWithWait(this, 130f, 1f, ZennoVik.Tweens.EaseType.linear).
                          Run();
        }

        public void Activate() {
            this.eventReceivable = true;
        }

        public void ActivateWithDraggable() {
            // Attaches a Draggable. Once the field is set, OnPointerDown treats every press as a
            // drag for the rest of the stage and no longer asks for removal.
            this.draggable = ZennoVik.Behaviours.Draggable.AddComponentTo(this, ZennoVik.Behaviours.Draggable.DragType.Both, true);
            this.eventReceivable = true;
        }

        public void Deactivate() {
            this.eventReceivable = false;
        }

        public void DeactivateWithDraggable() {
            this.eventReceivable = false;
            // draggable must already be set here, so this is only valid after
            // ActivateWithDraggable has run.
            this.draggable.isActive = false;
        }

        public void Except() {
            // Drops the tyre until its centre is half its height below the bottom edge, which
            // takes it fully off screen. With a 1080-high screen and a 200-high tyre, the target y
            // is -(540 + 100) = -640.
            this.MoveToY(-(Root.instance.screenDimension.y / 2f + this.rect.sizeDelta.y / 2f), 1f);
        }

        public void Move() {
            // Lines the new tyres up along x at 0, -280, -560 and -840 for indices 0 to 3. It then
            // raises each one by its own height plus 60 over 0.5 s, starting from its current y.
            this.position = new Vector2(-280f * this.index, this.position.y);
            this.MoveByY(this.rect.sizeDelta.y + 60f, 0.5f);
        }

        /// <summary>
        /// Receives the target area's root-local position from Tyres and slides there in 0.5 s.
        /// </summary>
        public void Fasten(Vector3 position) {
            this.MoveTo(position, 0.5f);
        }

        /// <summary>
        /// The truth test on draggable stays false until ActivateWithDraggable has run, which is
        /// what separates the removal phase from the fastening phase.
        /// </summary>
        private void OnPointerDown(PointerEventData eventData) {
            if (this.draggable) {
                Container.instance.dragged = true;
            } else {
                Container.instance.ExceptOldTyre(this.index);
            }
        }

        private void OnPointerUp(PointerEventData eventData) {
            Container.instance.dragged = false;
        }

        private void OnEndDrag(PointerEventData eventData) {
            Container.instance.dragged = false;
        }

        /// <summary>
        /// Unity calls this on both pause and resume, and the flag is not checked. For a tyre that
        /// takes input, it cancels any drag and clears Container.dragged, so a later pass over a
        /// target does not fasten a tyre that is no longer held.
        /// </summary>
        public void OnApplicationPause(bool pauseStatus) {
            if (this.eventReceivable) {
                if (this.draggable) {
                    this.draggable.CancelDrag();
                }
                // Passes null, which OnEndDrag never reads.
                this.OnEndDrag(null);
            }
        }
    }

    /// <summary>
    /// Owns the four tyres, their target areas and the wrench, and routes every per-tyre call
    /// through currentTyreIndex.
    /// </summary>
    public class Tyres : ZennoVik.Assemblies.Core.Rect {
        public const int AMOUNT = 4;
        
        private Tyre[] tyres;
        private CarWrench wrench;
        private TargetArea[] targetAreas;

        /// <summary>
        /// Values 0 to 3 select the live tyre and target area. Except and Fasten leave it at 4
        /// after the fourth tyre, and no activation or position query may run at that value,
        /// because the arrays hold only AMOUNT entries.
        /// </summary>
        private int _currentTyreIndex = 0;
        public int currentTyreIndex {
            get { return this._currentTyreIndex; }
            set {
                if (this._currentTyreIndex != value) { this._currentTyreIndex = value; }
            }
        }

        public override void Prepare() {
            base.Prepare();
            this.onPrepareDelegateList.Add(() => {
                // The arrays are created during preparation so that Perform, which fills tyres by
                // tyres.Length, finds them sized to AMOUNT. targetAreas stays empty until
                // InitializeTargetAreaPositions runs.
                this.tyres = new Tyre[ AMOUNT ];
                this.targetAreas = new TargetArea[ AMOUNT ];
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return this.StartCoroutine(base.Perform());
            for (int i = 0; i < this.tyres.Length; i++) {
                this.tyres[ i ] = this.Instantiate<Tyre>();
                // index is set after instantiation, and each Tyre's prepare step waits for it
                // before taking its POSITION_LIST spot.
                this.tyres[ i ].index = i;
            }
            this.wrench = this.Instantiate<CarWrench>();
        }

        /// <summary>
        /// The right side is tyres 0 and 1, and the left side is tyres 2 and 3; the left pair is
        /// shown by ShowLeftSide.
        /// </summary>
        public void ShowRightSide() {
            this.tyres[0].Show();
            this.tyres[1].Show();
        }

        public void ShowLeftSide() {
            this.tyres[2].Show();
            this.tyres[3].Show();
        }
        
        public void HideRightSide() {
            this.tyres[0].Hide();
            this.tyres[1].Hide();
        }

        public void LiftUp() {
            for (int i = 0; i < this.tyres.Length; i++) {
                this.tyres[ i ].LiftUp();
            }
        }

        /// <summary>
        /// Must run after the lift has finished, because each area copies its tyre's current
        /// position. Each area also gets the tyre's index, which it later passes to FastenNewTyre.
        /// </summary>
        public void InitializeTargetAreaPositions() {
            for (int i = 0; i < this.tyres.Length; i++) {
                this.targetAreas[ i ] = this.Instantiate<TargetArea>();
                this.targetAreas[ i ].index = i;
                this.targetAreas[ i ].position = this.tyres[ i ].position;
            }
        }

        public void Activate() {
            this.tyres[ this.currentTyreIndex ].Activate();
        }

        public void ActivateWithDraggable() {
            this.tyres[ this.currentTyreIndex ].ActivateWithDraggable();
        }

        public void ActivateTargetArea() {
            this.targetAreas[ this.currentTyreIndex ].Activate();
        }

        public void Deactivate() {
            this.tyres[ this.currentTyreIndex ].Deactivate();
        }

        public void DeactivateWithDraggable() {
            this.tyres[ this.currentTyreIndex ].DeactivateWithDraggable();
        }

        public void DeactivateTargetArea() {
            this.targetAreas[ this.currentTyreIndex ].Deactivate();
        }

        /// <summary>
        /// Plays the wrench sound, shows the wrench at the current tyre and drops that tyre off
        /// screen. The cursor advances 1.5 s later, and the Container's 2.5 s wait relies on that
        /// order.
        /// </summary>
        public void Except() {
            this.sequence.Init("Except").
                          Add(() => {
                              ResourceLoader.instance.PlaySE(Container.RESOURCE_PREFIX + "SE_wrench");
                              this.wrench.Show(this.tyres[ this.currentTyreIndex ].gameObject.GetLocalPositionFromRoot());
                              this.tyres[ this.currentTyreIndex ].Except();
                          }).
                          Wait(1.5f).
                          Add(() => {
                              this.wrench.Hide();
                              this.currentTyreIndex++;
                          }).
                          Run();
        }

        public void Move() {
            for (int i = 0; i < this.tyres.Length; i++) {
                this.tyres[ i ].Move();
            }
            // Resets the cursor so that fastening starts again from tyre 0.
            this.currentTyreIndex = 0;
        }

        /// <summary>
        /// Returns a root-local position, the same space that Fasten uses when it moves a tyre onto
        /// its area.
        /// </summary>
        public Vector3 GetTyrePosition() {
            return this.tyres[ this.currentTyreIndex ].gameObject.GetLocalPositionFromRoot();
        }

        public Vector3 GetTargetAreaPosition() {
            return this.targetAreas[ this.currentTyreIndex ].gameObject.GetLocalPositionFromRoot();
        }

        /// <summary>
        /// Slides the current tyre onto its area over 0.5 s and advances the cursor after 2 s,
        /// before the Container's 2.5 s wait ends.
        /// </summary>
        public void Fasten() {
            this.sequence.Init("Fasten").
                          Add(() => {
                              ResourceLoader.instance.PlaySE(Container.RESOURCE_PREFIX + "SE_wrench");
                              this.tyres[ this.currentTyreIndex ].Fasten(this.targetAreas[ this.currentTyreIndex ].gameObject.GetLocalPositionFromRoot());
                          }).
                          Wait(2f).
                          Add(() => {
                              this.currentTyreIndex++;
                          }).
                          Run();
        }
    }
}
