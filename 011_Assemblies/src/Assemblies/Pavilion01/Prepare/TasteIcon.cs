/*
 * Taste icon whose image name comes from the cake model's dough. After the base perform step, it
 * fades in over half a second, waits one more second, and only then registers its drag handler.
 * Drags before that point are not counted, and the tenth counted drag event asks the container to
 * run the next phase.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion01.Prepare
{
    public class TasteIcon : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        private const int THRESHOLD = 10;

        private int counter = 0;
        
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                imageName = Models.Pavilion01.Cake.instance.dough.imageNameTasteIcon;
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            sequence.Init("Init")
                .FadeInWithWait(this, 0.5f, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.none)
                .Wait(1f)
                .Add(() =>
                {
                    // The handler is registered through AddEventHandler instead of an IDragHandler
                    // interface, which is why counting can be delayed until the fade and wait
                    // finish.
                    AddEventHandler(UnityEngine.EventSystems.EventTriggerType.Drag, OnDrag);
                })
                .Run();
        }
        
        private void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            ++counter;
            // Equality fires the phase change only once; later drags only raise the counter.
            if (counter == THRESHOLD)
                Container.instance.RunNextPhase();
        }
    }
}
