/*
 * Groups a gauge's back and front images, creating them as children in that order in Perform. Show
 * waits half a second, then slides the group to x -150 with a bounce. Hide slides it to x 600 and
 * destroys its game object once the move ends.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;

namespace Assemblies.Pavilion01.Prepare
{
    public class Gauge : ZennoVik.Assemblies.Core.Rect
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public GaugeFront gaugeFront;
        public GaugeBack gaugeBack;

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Both fields stay null until Perform has run.
            gaugeBack = this.Instantiate<GaugeBack>();
            gaugeFront = this.Instantiate<GaugeFront>();
        }

        public void Show()
        {
            sequence.Init("Show", false)
                .Wait(0.5f)
                .MoveToXWithWait(this, -150f, 0.5f, EaseType.easeOutBounce)
                
                .Run();
        }

        public void Hide()
        {
            sequence.Init("Hide", false)
                .MoveToXWithWait(this, 600f, 0.5f, EaseType.easeInBack)
                .Add(() => { Object.Destroy(gameObject); })
                .Run();
        }
    }
}
