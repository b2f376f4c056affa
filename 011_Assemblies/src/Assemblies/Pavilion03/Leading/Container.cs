/*
 * Drives the leading scene. In it the player drags a ghost copy of the car into the target area,
 * and the car then drives along the lane given by GameData.carPositionIndex. Awake publishes the
 * singleton that the scene's parts call back into. Prepare queues the audio and images and
 * registers OnPerform. Perform builds the parts, and OnPerform plays the intro and then enables
 * dragging. TargetArea calls MoveCar while dragged is true; MoveCar plays the staff and car
 * animation and finally hands over to the Order container.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using Models.Pavilion03;
using UnityEngine;
using StringExtension=ZennoVik.StringExtension;

namespace Assemblies.Pavilion03.Leading {

  public class Container : ZennoVik.Assemblies.Core.Container {

    public const string RESOURCE_PREFIX = "Pavilion03/Leading/";

    /// <summary>
    /// Set in Awake and read through instance by TargetArea; it holds whichever Container awoke
    /// last.
    /// </summary>
    private static Container _instance = null;
    private Staff staff;
    private SignPointer signPointer;
    private Car car;
    private CarGhost ghost;
    private SignArrow signArrow;
    private SignFinger signFinger;

    private bool _dragged;
    /// <summary>
    /// Read by TargetArea: a pointer entering the area starts MoveCar only while this is true, so
    /// merely hovering over the area does nothing.
    /// </summary>
    public bool dragged {
      get {
        return this._dragged;
      }
      set {
        if (this._dragged == value) {
          return;
        }

        this._dragged = value;
      }
    }

    public static Container instance {
      get {
        return Container._instance;
      }
    }

    public override void Awake() {
      // The singleton is published first, so parts created later in Perform can already reach it
      // through instance.
      Container._instance = this;
      Models.Pavilion03.Car.instance.Initialize();
      Models.Pavilion03.Customer.instance.Initialize();
      Models.Pavilion03.GameData.instance.Initialize();
      Models.Pavilion03.Staff.instance.Initialize();
    }

    private void PrepareResources() {
      this.AddPrepareAudioItem("Pavilion03/Common/BGM_welcome");
      this.AddPrepareAudioItem("Pavilion03/Common/SE_finish");
      this.AddPrepareAudioItem("Pavilion03/Leading/VO_good");
      this.AddPrepareAudioItem("Pavilion03/Leading/VO_lets_leading");
      // The staff clips are chosen by the staff model's index, padded to two digits, so index 3
      // gives VO_staff_stop_03. These names must match the ones that Staff.TalkOverHere,
      // TalkAllRight and TalkStop build, or those calls play clips that were never queued.
      this.AddPrepareAudioItem(RESOURCE_PREFIX + StringExtension.Sprintf("VO_staff_all_right_{0:D2}", Models.Pavilion03.Staff.instance.index));
      this.AddPrepareAudioItem(RESOURCE_PREFIX + StringExtension.Sprintf("VO_staff_over_here_{0:D2}", Models.Pavilion03.Staff.instance.index));
      this.AddPrepareAudioItem(RESOURCE_PREFIX + StringExtension.Sprintf("VO_staff_stop_{0:D2}", Models.Pavilion03.Staff.instance.index));
      this.AddPrepareAudioItem("Pavilion03/Leading/SE_car_engine");
      this.AddPrepareAudioItem("Pavilion03/Leading/SE_car_stop");
      this.AddPrepareRawImage("Pavilion03/Leading/background");
      this.AddPrepareSpriteSheet("Pavilion03/Common/Cars");
      this.AddPrepareSpriteSheet("Pavilion03/Common/Parts01");
      this.AddPrepareSpriteSheet("Pavilion03/Leading/Parts01");
    }

    public override void Prepare() {
      this.PrepareResources();
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        return true;
      });
      // Registers OnPerform, whose sequence uses the parts that Perform creates.
      this.didPerformDelegateList.Add(this.OnPerform);
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
      FlurryManager.logEvent("Action:Play:Start:Pavilion03");
      ResourceLoader.instance.PlayBGM("Pavilion03/Common/BGM_welcome", false, 0f, 0.25f);
      ResourceLoader.instance.PlaySE("Pavilion03/Leading/SE_car_engine", true, 0f, -1f);
      Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
      this.Instantiate<Background>();
      this.staff = this.Instantiate<Staff>();
      this.signPointer = this.Instantiate<SignPointer>();
      this.car = this.Instantiate<Car>();
      this.ghost = this.Instantiate<CarGhost>();
      // One feeder per lane; Feeder.AMOUNT is the length of its position list.
      for (int i = 0; i < Feeder.AMOUNT; ++ i) {
        var feeder = this.Instantiate<Feeder>();
        feeder.index = i;
      }
      this.Instantiate<TargetArea>();
      this.signArrow = this.Instantiate<SignArrow>();
      this.signFinger = this.Instantiate<SignFinger>();
      this.Instantiate<Pavilion03.Common.ButtonPause>();
    }

    private void OnPerform() {
      // Intro timeline: after 1 s the staff calls out and the car appears. 4 s later the prompt
      // voice plays, then the pointer, arrow and finger hints show. Dragging is enabled 1 s after
      // that.
      this.sequence.Init("ShowLeadingScreen")
        .Wait(1f)
        .Add(() => {
          this.staff.TalkOverHere();
          this.car.Show();
        })
        .Wait(4f)
        .PlayVoice("Pavilion03/Leading/VO_lets_leading")
        .Add(() => {
          this.ShowPointerSign();
          this.signArrow.Show();
          this.ShowFingerSign();
        })
        .Wait(1f)
        .Add(() => {
          this.ActivateDraggable();
        })
        .Run();
    }

    private void ActivateDraggable() {
      this.ghost.Activate();
    }

    private void DeactivateDraggable() {
      this.ghost.Deactivate();
    }

    public void ShowFingerSign() {
      // While the MoveCar sequence exists the hint stays hidden, so a pointer release after the
      // car has started moving does not bring the finger back.
      if (this.sequence.Exists("MoveCar")) {
        return;
      }

      // The finger slides from the car to x 400 at a height that steps down 500 per lane: lane 0
      // gives y 500, lane 1 gives 0 and lane 2 gives -500.
      this.signFinger.Show(this.car.gameObject.GetLocalPositionFromRoot(), new Vector3(400f, 500f - 500f*GameData.instance.carPositionIndex));
    }

    public void HideFingerSign() {
      this.signFinger.Hide();
    }

    private void ShowPointerSign() {
      this.signPointer.Show();
    }

    private void HidePointerSign() {
      this.signPointer.Hide();
    }

    public void MoveCar() {
      // Dragging is switched off and every hint is hidden first, so no second drag can start while
      // the car drives.
      this.sequence.Init("MoveCar")
        .Add(() => {
          this.DeactivateDraggable();
          this.HideFingerSign();
          this.signArrow.Hide();
          this.HidePointerSign();
        })
        .Add(() => {
          this.staff.TalkAllRight();
          this.car.Move();
        })
        .Wait(3f)
        .Add(() => {
          // The stop comes 3 s after the drive starts. After a further 2 s the finish sound and
          // the praise voice play, and the scene waits for the voice to end plus 1 s before
          // leaving.
          this.staff.TalkStop();
          this.staff.StopAnimation();
          this.car.Stop();
        })
        .Wait(2f)
        .PlaySE("Pavilion03/Common/SE_finish")
        .PlayVoice("Pavilion03/Leading/VO_good")
        .WaitForFinishPlayVoice()
        .Wait(1f)
        .Add(() => {
          // The process is set before ToggleContainer runs, so whatever the switch starts can
          // already read Order.
          GameData.instance.process = GameData.Process.Order;
          Root.instance.ToggleContainer<Assemblies.Pavilion03.Order.Container, Container>();
        })
        .Run();
    }

  }

}
