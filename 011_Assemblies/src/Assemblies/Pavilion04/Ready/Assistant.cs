/*
 * Assistant figure that switches between a waiting pose and an apron pose. It finally walks off to
 * the left and is destroyed.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.Ready
{
    public class Assistant : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        private Vector2 originalPosition;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Keeps the prepared position so Wait can restore it after AttachApron moves the
                // figure.
                originalPosition = position;
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();
        }

        public void AttachApron()
        {
            ResourceLoader.instance.PlaySE("Pavilion04/Ready/SE_apron");
            imageName = "assistant_02";
            position = new Vector2(-230, 0);
        }

        public void Wait()
        {
            imageName = "assistant_01";
            position = originalPosition;
        }

        public void Hide()
        {
            // Mirrored, then moved to x = -(screen width / 2 + own width / 2), e.g. 1920 and 400
            // give -1160. The game object is then destroyed.
            sequence.Init("HideAssistant")
                .Add(() =>
                    {
                        scale = new Vector3(-1, 1, 1);
                    })
                .MoveToXWithWait(this, -(Root.instance.screenDimension.x / 2 + rect.sizeDelta.x / 2), 1.5f, EaseType.easeInOutSine, LoopType.none)
                .Add(() =>
                    {
                        Destroy(gameObject);
                    })
                .Run();
        }
    }
}
