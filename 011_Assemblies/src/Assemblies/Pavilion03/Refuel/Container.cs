/*
 * Runs the refuelling screen as a chain of timed steps: it swaps the closed and open cap images,
 * moves the nozzle, fills the gauge and then switches to the FillFuel container. Prepare queues
 * sounds, car images and sprite sheets and registers OnPerform. Perform creates every part, stores
 * it in a field and binds Escape to the confirm-back-to-title dialog. OpenFuelCap, PutFuelNozzle
 * and StopRefuel are public steps called from outside, each relying on the parts Perform created;
 * CompletedRefuel is reached only through StopRefuel.
 */
using UnityEngine;
using Assemblies.Pavilion03.Common;
using Assemblies.Pavilion03.FillFuel;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Managers;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using Balloon            = Assemblies.Pavilion03.Common.Balloon;
using Car = Models.Pavilion03.Car;
using ZennoVik.Libraries;
using ZennoVik;

namespace Assemblies.Pavilion03.Refuel
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Shared prefix for this screen's files; FuelGaugeMask builds its overflow voice path from
        /// it.
        /// </summary>
        public  const  string                                           RESOURCE_PREFIX = "Pavilion03/Refuel/";
        /// <summary>
        /// Set in Awake; null until then.
        /// </summary>
        private static Container                                        _instance = null;
        private        bool                                             _refueling;
        /// <summary>
        /// Both cap images start null and are assigned in Perform.
        /// </summary>
        private        BackgroundCapClose                               backgroundCapClose = null;
        private        BackgroundCapOpen                                backgroundCapOpen = null;
        private        Background                                       background;
        private        FrontCover                                       frontCover;
        private        FuelMeter                                        fuelMeter;
        private        FuelNozzle                                       fuelNozzle;
        private        SignPointer                                      signPointer;
        private        SignFinger                                       signFinger;
        private        Balloon                                          balloon;

        public bool refueling
        {
            get { return _refueling; }
            // The setter only stores a changed value and has no other effect.
            set
            {
                if (_refueling == value) return;
                _refueling = value;
            }
        }

        public static Container instance { get { return _instance; } }

        public override void Awake()
        {
            _instance = this;
        }

        private void PrepareResources()
        {
            AddPrepareAudioItem($"Pavilion03/Common/SE_finish");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}VO_cap_open");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}VO_finish_refuel");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}VO_lets_put_nozzle");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}VO_lets_refuel");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}VO_lgtm");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}VO_overflow");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}VO_perfect");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}VO_shortage");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}SE_cap_open");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}SE_put_fuel_nozzle");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}SE_refuel");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}SE_shortage");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}SE_tap_fuel_nozzle");

            AddPrepareRawImage($"{RESOURCE_PREFIX}{"car_cap_close_{0:D2}".Sprintf(Car.instance.index)}");
            AddPrepareRawImage($"{RESOURCE_PREFIX}{"car_cap_open_{0:D2}".Sprintf(Car.instance.index)}");
            AddPrepareRawImage($"{RESOURCE_PREFIX}{"car_front_cover_{0:D2}".Sprintf(Car.instance.index)}");
            // All four car images use the two-digit car index, matching the names the image
            // classes build in their prepare steps.
            AddPrepareRawImage($"{RESOURCE_PREFIX}{"car_side_{0:D2}".Sprintf(Car.instance.index)}");

            AddPrepareSpriteSheet($"Pavilion03/Common/Parts01");
            // The nozzle sheet number is the order-type enum's integer value plus one, so a value
            // of 0 loads FuelNozzles01.
            AddPrepareSpriteSheet($"{RESOURCE_PREFIX}{"FuelNozzles{0:D2}".Sprintf((int)GameData.instance.orderType + 1)}");
            AddPrepareSpriteSheet($"{RESOURCE_PREFIX}Parts01");
        }

        public override void Prepare()
        {
            PrepareResources();
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
            // OnPerform uses the balloon and pointer created in Perform.
            didPerformDelegateList.Add(OnPerform);
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            // Escape, on key up, opens the confirm-back-to-title flow for this container.
            Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
            backgroundCapClose = Instantiate<BackgroundCapClose>();
            backgroundCapOpen  = Instantiate<BackgroundCapOpen>();
            background         = Instantiate<Background>();
            // The front cover is created through background, not through the container, and is
            // faded in at the same time as it.
            frontCover         = background.Instantiate<FrontCover>();
            fuelMeter          = Instantiate<FuelMeter>();
            fuelNozzle         = Instantiate<FuelNozzle>();
            signPointer        = Instantiate<SignPointer>();
            signFinger         = Instantiate<SignFinger>();
            balloon            = Instantiate<Balloon>();
            // The pause button is created but not kept in a field.
            Instantiate<ButtonPause>();
        }

        private void OnPerform()
        {
            // Shows the balloon and pointer, waits one second, plays the cap-open prompt and only
            // then activates the pointer.
            sequence.Init("ShowRefuelScreen").
                Add(() =>
                {
                    balloon.Show();
                    signPointer.Show();
                }).
                Wait(1.0f).
                PlayVoice($"{RESOURCE_PREFIX}VO_cap_open").
                Add(() =>
                {
                    signPointer.Activate();
                }).
                Run();
        }

        /// <summary>
        /// Relies on Perform having run; every field used here is set there.
        /// </summary>
        public void OpenFuelCap()
        {
            // After the swap, the voice is awaited to its end plus one second before the car side
            // and front cover fade in and the open-cap image fades out; one second later the
            // nozzle prompt plays and the nozzle becomes active.
            sequence.Init("OpenFuelCap").
                Add(() =>
                {
                    // The open-cap image is made visible before the closed one is destroyed.
                    signPointer.Deactivate();
                    signPointer.Hide();
                    backgroundCapOpen.Show();
                    backgroundCapClose.Hide();
                }).
                PlaySE($"{RESOURCE_PREFIX}SE_cap_open").
                PlayVoice($"{RESOURCE_PREFIX}VO_lgtm").
                WaitForFinishPlayVoice().
                Wait(1.0f).
                Add(() =>
                {
                    // Background and front cover fade in over 0.25 s while the open-cap image
                    // fades out over the same time.
                    background.Show();
                    frontCover.Show();
                    backgroundCapOpen.Hide();
                }).
                Wait(1.0f).
                PlayVoice($"{RESOURCE_PREFIX}VO_lets_put_nozzle").
                Add(() =>
                {
                    signFinger.Show();
                    // The nozzle is activated only at the end of this sequence.
                    fuelNozzle.Activate();
                }).
                Run();
        }

        public void PutFuelNozzle()
        {
            // Three seconds after the nozzle starts moving, the finish sound and praise voice
            // play; one second after that voice ends, the refuel prompt plays and the meter
            // appears.
            sequence.Init("PutFuelNozzle").
                Add(() =>
                {
                    signFinger.Hide();
                    fuelNozzle.Move();
                }).
                Wait(3.0f).
                PlaySE("Pavilion03/Common/SE_finish").
                PlayVoice($"{RESOURCE_PREFIX}VO_perfect").
                WaitForFinishPlayVoice().
                Wait(1.0f).
                PlayVoice($"{RESOURCE_PREFIX}VO_lets_refuel").
                Add(() =>
                {
                    fuelMeter.Show();
                    fuelNozzle.StartRefuel();
                    // Refuelling starts and the gauge begins to rise in the same step.
                    fuelMeter.IncreaseFuelGauge();
                }).
                Run();
        }

        /// <summary>
        /// If the meter reports completion, the finish sequence runs; otherwise the shortage sound
        /// and voice play only when no voice is already playing, so repeated stops do not stack the
        /// shortage line.
        /// </summary>
        public void StopRefuel()
        {
            if (fuelMeter.CompletedRefuel())
            {
                CompletedRefuel();
            }
            else
            {
                if (!ResourceLoader.instance.IsPlayingVoice())
                {
                    ResourceLoader.instance.PlaySE("Pavilion03/Refuel/SE_shortage");
                    ResourceLoader.instance.PlayVoice("Pavilion03/Refuel/VO_shortage");
                }
            }
        }

        private void CompletedRefuel()
        {
            // Plays the finish sound and voice, waits 4.5 s and then swaps this container for the
            // FillFuel container.
            sequence.Init("CompletedRefuel").
                PlaySE("Pavilion03/Common/SE_finish").
                PlayVoice($"{RESOURCE_PREFIX}VO_finish_refuel").
                Wait(4.5f).
                Add(() =>
                {
                    Root.instance.ToggleContainer<FillFuel.Container, Container>();
                }).
                Run();
        }
    }
}
