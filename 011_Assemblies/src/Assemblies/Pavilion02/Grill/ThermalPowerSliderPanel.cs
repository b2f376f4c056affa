/*
 * Panel that owns the slider demonstration and the real slider. Perform creates the ghost first
 * and then the ThermalPowerSlider, and Show starts both of them. Pause stops only the ghost's
 * demonstration and leaves the real slider and its Draggable as they are.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Rects;

namespace Assemblies.Pavilion02.Grill
{
    public class ThermalPowerSliderPanel : Rect
    {
        private ThermalPowerSliderGhost thermalPowerSliderGhost;
        private ThermalPowerSlider thermalPowerSlider;

        public ThermalPowerSliderPanel()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // The canvas group is added in this step and checked in the next one. That check
                // returns false while uCanvasGroup is still null, which keeps preparation waiting
                // until the group exists.
                AddCanvasGroup(false, true, false);
                return true;
            });
            onPrepareDelegateList.Add(() =>
            {
                if (uCanvasGroup == null)
                    return false;
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            thermalPowerSliderGhost = Instantiate<ThermalPowerSliderGhost>();
            thermalPowerSlider = Instantiate<ThermalPowerSlider>();
        }

        public void Show()
        {
            thermalPowerSliderGhost.Show();
            thermalPowerSlider.Show();
        }

        public void Pause()
        {
            thermalPowerSliderGhost.Hide();
        }
    }
}
