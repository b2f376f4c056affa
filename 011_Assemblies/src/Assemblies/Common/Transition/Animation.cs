/*
 * Image that plays a looping sprite animation and reacts to taps. Once the base Perform has run,
 * it adds a SpriteAnimation with the prefix loading_. OnPointerDown then runs a short sequence
 * that switches the prefix to action_ and later back to loading_. OnPointerDown uses the
 * spriteAnimation that Perform sets, so Perform must run first.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Common.Transition
{
    public class Animation : ZennoVik.Assemblies.Core.Image, IAssemblySprite, IPointerDownHandler
    {
        private SpriteAnimation spriteAnimation;
        private bool nowAction = false;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate { return true; });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            spriteAnimation = SpriteAnimation.AddComponentTo(this, "loading_", 2);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // nowAction stays true until the last sequence step clears it, so presses during the
            // action are ignored and start no second sequence.
            if (nowAction){ return; };
            
            nowAction = true;

            // Appending Time.time gives the sequence of each press its own name.
            sequence.InitOrLoad("ShowLoadingAction" + Time.time, false, -1)
                .AddWithWait(delegate
                {
                    spriteAnimation.imageNamePrefix = "action_";
                    return 1;
                })
                .Add(delegate
                {
                    spriteAnimation.imageNamePrefix = "loading_";
                    nowAction = false;
                })
                .Run();
        }
    }
}
