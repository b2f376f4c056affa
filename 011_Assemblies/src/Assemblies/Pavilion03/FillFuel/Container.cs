/*
 * Runs the fuel-filling screen as a self-timed scene. Awake publishes the single instance. Prepare
 * queues the sounds and images, and Perform registers Escape as the back-to-title confirmation and
 * creates the background, car and two particle effects. When performing finishes, OnPerform plays
 * the effects, the finish sound and the voice line, then switches to the MoveWorkshop container.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using Models.Pavilion03;
using Assemblies.Pavilion03.Common;
using Assemblies.Pavilion03.MoveWorkshop;

namespace Assemblies.Pavilion03.FillFuel {

  public class Container : ZennoVik.Assemblies.Core.Container {
    public const string RESOURCE_PREFIX = "Pavilion03/FillFuel/";

    private static Container _instance = null;
    public static Container instance {
      get { return _instance; }
    }

    private ParticleTwinkleWhite particleTwinkleWhite;
    private ParticleTwinkleYellow particleTwinkleYellow;

    public override void Awake() {
      _instance = this;
    }

    private void PrepareResources() {
      AddPrepareAudioItem("Pavilion03/Common/SE_finish");
      AddPrepareAudioItem("Pavilion03/FillFuel/VO_fill_fuel");
      AddPrepareRawImage("Pavilion03/FillFuel/background");
      // Queues only the image for the current car index, so Car.instance.index must already be set
      // when Prepare runs.
      AddPrepareRawImage(RESOURCE_PREFIX + "car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index));
      AddPrepareSpriteSheet("Pavilion03/Common/Parts01");
    }

    public override void Prepare() {
      // Called before base.Prepare so the queued audio, images and sprite sheet are registered
      // before base preparation runs.
      PrepareResources();
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        return true;
      });

      // Registered here so the timed sequence starts only after Perform has created the particle
      // fields it uses.
      didPerformDelegateList.Add(OnPerform);
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());

      Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

      Instantiate<Background>();
      Instantiate<Assemblies.Pavilion03.FillFuel.Car>();
      particleTwinkleWhite = Instantiate<ParticleTwinkleWhite>();
      particleTwinkleYellow = Instantiate<ParticleTwinkleYellow>();
    }

    private void OnPerform() {
      sequence.Init("ShowFillFuelScreen", loop: false).Add(() => {
        particleTwinkleWhite.Play();
        particleTwinkleYellow.Play();
      }).Wait(1f).PlaySE("Pavilion03/Common/SE_finish").PlayVoice("Pavilion03/FillFuel/VO_fill_fuel").WaitForFinishPlayVoice().Wait(1f).Add(() => {
        Root.instance.ToggleContainer<MoveWorkshop.Container, FillFuel.Container>();
      }).Run();
    }
  }
}
