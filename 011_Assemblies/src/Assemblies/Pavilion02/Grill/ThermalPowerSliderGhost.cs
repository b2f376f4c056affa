/*
 * Half-transparent ghost of the slider knob that plays a demonstration move. Prepare stores its
 * starting position. Show runs "ShowThermalPowerSliderGhost", which resets the ghost to that spot
 * at 0.5 alpha and then moves it to x 250 over two seconds. Hide stops the sequence and makes the
 * ghost invisible. ThermalPowerSliderPanel calls Show, and calls Hide from Pause.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Sprites;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion02.Grill
{
    public class ThermalPowerSliderGhost : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        private Vector2 originalPosition;

        public ThermalPowerSliderGhost()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                originalPosition = position;
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            sequence.InitOrLoad("ShowThermalPowerSliderGhost")
                .Add(() =>
                {
                    // The reset sits inside the sequence, so each run starts from the stored spot
                    // rather than from x 250, where the last run ended.
                    position = originalPosition;
                    alpha = 0.5f;
                })
                .MoveToXWithWait(this, 250.0f, 2.0f, EaseType.easeInOutSine, LoopType.none)
                .Run();
        }

        public void Hide()
        {
            if (sequence.Exists("ShowThermalPowerSliderGhost") == true)
            {
                sequence.Load("ShowThermalPowerSliderGhost", false).StopImmediately();
                alpha = 0.0f;
            }
        }
    }
}
