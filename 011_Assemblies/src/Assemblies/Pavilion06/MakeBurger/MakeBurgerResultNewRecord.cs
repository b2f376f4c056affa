/*
 * Banner shown for a new best time. After 3 s it plays the record voice, bounces down to y -280,
 * pulses three times, flies up to y 1500 and destroys its own GameObject. MakeBurgerResultPanel
 * waits for that destruction before it adds the next button, so the destroy step must remain last.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerResultNewRecord : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {

        public MakeBurgerResultNewRecord()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // 表示したり、元の位置に戻ってから削除
            sequence.InitOrLoad("Init").
                Wait(3).PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_recordupdate").
                MoveToYWithWait(this, -280, 1, EaseType.easeOutBounce).
                Wait(1.2f).
                ScaleToWithWait(this, Vector3.one * 1.1f, 0.1f).
                ScaleToWithWait(this, Vector3.one, 0.1f).
                ScaleToWithWait(this, Vector3.one * 1.1f, 0.1f).
                ScaleToWithWait(this, Vector3.one, 0.1f).
                ScaleToWithWait(this, Vector3.one * 1.1f, 0.1f).
                ScaleToWithWait(this, Vector3.one, 0.1f).
                Wait(1.2f).
                MoveToYWithWait(this, 1500, 1, EaseType.easeInBack).
                Add(()=> {
                    // This destruction is what ends the panel's wait for a null reference.
                    GameObject.Destroy(this.gameObject);
                }).
                Run();
        }


    }
}
