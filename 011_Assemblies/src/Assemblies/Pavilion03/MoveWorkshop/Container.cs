/*
 * Drives the scene in which the player drags the car to the workshop for the ordered service.
 * Awake publishes the singleton that CarGhost reports to. Prepare queues the art plus the one
 * order voice for GameData.orderOption, and Perform builds the parts. OnPerform plays that voice
 * and enables dragging. MoveCar hides the hints, drives the car and then switches to the oil, tyre
 * or wash container.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;
using StringExtension=ZennoVik.StringExtension;

namespace Assemblies.Pavilion03.MoveWorkshop {

  public class Container : ZennoVik.Assemblies.Core.Container {

    public const string RESOURCE_PREFIX = "Pavilion03/MoveWorkshop/";

    /// <summary>
    /// Set in Awake and read through instance by CarGhost's handlers; it holds whichever Container
    /// awoke last.
    /// </summary>
    private static Container _instance = null;
    private Background background;
    private Car car;
    private CarGhost ghost;
    private SignGate signGate;
    private SignArrow signArrow;
    private SignFinger signFinger;

    private bool _dragged;
    /// <summary>
    /// Set by CarGhost's pointer handlers, true while the copy is held and false after release or
    /// end of drag.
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
      Container._instance = this;
    }

    public override void Prepare() {
      this.PrepareResources();
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        return true;
      });
      this.didPerformDelegateList.Add(this.OnPerform);
    }

    private void PrepareResources() {
      this.AddPrepareRawImage("Pavilion03/MoveWorkshop/background");
      this.AddPrepareSpriteSheet("Pavilion03/Common/Parts01");
      this.AddPrepareSpriteSheet("Pavilion03/MoveWorkshop/Parts01");
      // This option-to-clip mapping must match the one in OnPerform; all three oil options share
      // VO_order_01, and any other option queues no voice.
      switch (GameData.instance.orderOption) {
      case GameData.OrderOption.Oil_01 :
      case GameData.OrderOption.Oil_02 :
      case GameData.OrderOption.Oil_03 : this.AddPrepareAudioItem("Pavilion03/MoveWorkshop/VO_order_01"); break;
      case GameData.OrderOption.Tire   : this.AddPrepareAudioItem("Pavilion03/MoveWorkshop/VO_order_02"); break;
      case GameData.OrderOption.Wash   : this.AddPrepareAudioItem("Pavilion03/MoveWorkshop/VO_order_03"); break;
      default                          : break;
      }
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
      Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
      this.background = this.Instantiate<Background>();
      this.car = this.Instantiate<Car>();
      this.ghost = this.Instantiate<CarGhost>();
      // Three lane markers, one for each entry of Car's position lists.
      for (int i = 0; i < 3; ++ i) {
        var feeder = this.Instantiate<Feeder>();
        feeder.index = i;
      }
      this.Instantiate<TargetArea>();
      this.signGate = this.Instantiate<SignGate>();
      this.signArrow = this.Instantiate<SignArrow>();
      this.signFinger = this.Instantiate<SignFinger>();
      this.Instantiate<Pavilion03.Common.ButtonPause>();
    }

    private void OnPerform() {
      // After 1 s the order voice starts, and the hints and dragging come on right after it
      // without waiting, so the player can drag while the voice still plays.
      this.sequence.Init("ShowMoveWorkshopScreen")
        .Wait(1f)
        .Add(() => {
          switch (GameData.instance.orderOption) {
          case GameData.OrderOption.Oil_01 :
          case GameData.OrderOption.Oil_02 :
          case GameData.OrderOption.Oil_03 : ResourceLoader.instance.PlayVoice("Pavilion03/MoveWorkshop/VO_order_01"); break;
          case GameData.OrderOption.Tire   : ResourceLoader.instance.PlayVoice("Pavilion03/MoveWorkshop/VO_order_02"); break;
          case GameData.OrderOption.Wash   : ResourceLoader.instance.PlayVoice("Pavilion03/MoveWorkshop/VO_order_03"); break;
          default                          : break;
          }
        })
        .Add(() => {
          this.signGate.Show();
          this.signArrow.Show();
          this.ShowFingerSign();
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
      // As in the leading scene, a release after MoveCar has begun does not bring the hint back.
      if (this.sequence.Exists("MoveCar")) {
        return;
      }

      // The finger slides from the car toward the workshop point for the order, for example (690,
      // 300) for Tire.
      this.signFinger.Show(this.car.gameObject.GetLocalPositionFromRoot(), this.background.GetWorkshopPosition());
    }

    public void HideFingerSign() {
      this.signFinger.Hide();
    }

    public void MoveCar() {
      this.sequence.Init("MoveCar")
        .Add(() => {
          // Dragging is switched off before the car moves, so the copy cannot be picked up during
          // the drive.
          this.DeactivateDraggable();
          this.HideFingerSign();
          this.signArrow.Hide();
          this.signGate.Hide();
          this.car.Move();          
        })
        .Wait(4f)
        .Add(() => {
          // The 4 s wait covers the car's two 1.5 s moves. Any option not listed switches nowhere,
          // and the scene stays as it is.
          switch (GameData.instance.orderOption) {
          case GameData.OrderOption.Oil_01 :
          case GameData.OrderOption.Oil_02 :
          case GameData.OrderOption.Oil_03 : Root.instance.ToggleContainer<OptionOil.Container, Container>(); break;            
          case GameData.OrderOption.Tire   : Root.instance.ToggleContainer<OptionTyre.Container, Container>(); break;            
          case GameData.OrderOption.Wash   : Root.instance.ToggleContainer<OptionWash.Container, Container>(); break;
          default                          : break;
          }
        })
        .Run();
    }

  }

}
