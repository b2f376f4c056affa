/*
 * Holds three teeth, a second overlay set of teeth for the lighton step, three gauges and the dirt
 * effect, and turns each treatment call into a sequence that plays a sound and updates them.
 * Prepare sizes the arrays to AMOUNT and Perform fills them, so no treatment method can run before
 * Perform. Shave, Disinfect and Shape advance Container.instance.currentToothIndex when the amount
 * passed equals ToothCavity's finishing amount. FillResin, ThrowLighton and Shape act on whichever
 * tooth that index names when each step runs.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion04.Cavity
{
    public class Teeth : ZennoVik.Assemblies.Core.Rect
    {
        /// <summary>
        /// Also sizes TeethCavity's cavity array, so both classes hold the same count.
        /// </summary>
        public const int AMOUNT = 3;

        private Tooth[] teeth;
        /// <summary>
        /// A second copy of each tooth, one sorting order higher and fully transparent, which
        /// ThrowLighton shows over the base tooth.
        /// </summary>
        private Tooth[] thrownLightonTeeth;
        private Gauge[] gauges;
        private Dirts dirts;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                teeth = new Tooth[AMOUNT];
                thrownLightonTeeth = new Tooth[AMOUNT];
                gauges = new Gauge[AMOUNT];
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            for (int i = 0; i < teeth.Length; i++)
            {
                teeth[i] = Instantiate<Tooth>();
                teeth[i].index = i;
            }

            for (int i = 0; i < thrownLightonTeeth.Length; i++)
            {
                thrownLightonTeeth[i] = Instantiate<Tooth>();
                thrownLightonTeeth[i].index = i;
                // Raised by one from its starting value, so this copy sorts above the base tooth
                // with the same index.
                thrownLightonTeeth[i].sortingOrder = thrownLightonTeeth[i].sortingOrder + 1;
                thrownLightonTeeth[i].alpha = 0.0f;
            }

            for (int i = 0; i < gauges.Length; i++)
            {
                gauges[i] = Instantiate<Gauge>();
                gauges[i].index = i;
            }

            // Created last, after every tooth and gauge, and shared by all shave calls.
            dirts = Instantiate<Dirts>();
        }

        public void ShowGauges()
        {
            for (int i = 0; i < gauges.Length; i++)
            {
                gauges[i].Show();
            }
        }

        /// <summary>
        /// The sequence key carries both index and amount; for example, tooth 1 at amount 3 uses
        /// ShaveTooth1_3, so each shave step has its own sequence.
        /// </summary>
        public void Shave(int index, int amount, Vector2 position)
        {
            sequence.InitOrLoad(string.Concat("ShaveTooth", index, "_", amount)).Add(() =>
            {
                // Starts the shave sound only when no sound effect is already playing, so repeated
                // calls do not stack it.
                if (!ResourceLoader.instance.IsPlayingSE())
                {
                    ResourceLoader.instance.PlaySE("Pavilion04/Cavity/SE_shave", true);
                }
            }).Add(() =>
            {
                gauges[index].Decrease();
                dirts.Show(position);
                teeth[index].Shave(amount);
                // At the finishing amount, the procedure moves to the next tooth and this tooth's
                // gauge fades out.
                if (amount == ToothCavity.SHAVE_AMOUNT)
                {
                    Container.instance.IncrementCurrentToothIndex();
                    gauges[index].Hide();
                }
            }).Run();
        }

        public void Disinfect(int index, int amount)
        {
            sequence.Init("DisinfectTooth").Add(() =>
            {
                if (!ResourceLoader.instance.IsPlayingSE())
                {
                    ResourceLoader.instance.PlaySE("Pavilion04/Cavity/SE_desinfect", true);
                }
            }).Add(() =>
            {
                teeth[index].Disinfect(amount);
                // Unlike Shave and Shape, finishing a disinfect leaves the gauge alone.
                if (amount == ToothCavity.DISINFECT_AMOUNT)
                {
                    Container.instance.IncrementCurrentToothIndex();
                }
            }).Run();
        }

        public void FillResin()
        {
            sequence.Init("FillResinTooth").Add(() =>
            {
                if (!ResourceLoader.instance.IsPlayingSE())
                {
                    ResourceLoader.instance.PlaySE("Pavilion04/Cavity/SE_fill_resin", true);
                }
            }).Add(() =>
            {
                // Three fill stages one second apart. The tooth index is read as each stage runs.
                teeth[Container.instance.currentToothIndex].FillResin(1);
            }).Wait(1.0f).Add(() =>
            {
                teeth[Container.instance.currentToothIndex].FillResin(2);
            }).Wait(1.0f).Add(() =>
            {
                teeth[Container.instance.currentToothIndex].FillResin(3);
            }).Wait(1.0f).Run();
        }

        public void ThrowLighton()
        {
            // Shows the overlay tooth, then plays the lighton sound three times 1.5 seconds apart,
            // 4.5 seconds in all.
            sequence.Init("ThrowLighton").Add(() =>
            {
                thrownLightonTeeth[Container.instance.currentToothIndex].Show();
            }).PlaySE("Pavilion04/Cavity/SE_throw_lighton").Wait(1.5f).PlaySE("Pavilion04/Cavity/SE_throw_lighton").Wait(1.5f).PlaySE("Pavilion04/Cavity/SE_throw_lighton").Wait(1.5f).Run();
        }

        public void Shape(int index, int amount)
        {
            sequence.Init("ShapeTooth").Add(() =>
            {
                if (!ResourceLoader.instance.IsPlayingSE())
                {
                    ResourceLoader.instance.PlaySE("Pavilion04/Cavity/SE_shape", true);
                }
            }).Add(() =>
            {
                // The gauge is chosen by the index argument, while the tooth is chosen by
                // currentToothIndex.
                gauges[index].Increase();
                teeth[Container.instance.currentToothIndex].Shape(amount);
                if (amount == ToothCavity.SHAPE_AMOUNT)
                {
                    Container.instance.IncrementCurrentToothIndex();
                    gauges[index].Hide();
                }
            }).Run();
        }
    }
}
