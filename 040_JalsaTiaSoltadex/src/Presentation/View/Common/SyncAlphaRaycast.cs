/*
 * Keeps an Image's raycastTarget in step with its alpha, so fully opaque images receive pointer
 * hits and any transparency turns them off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using UniRx;

namespace JalsaTia.Soltadex.Presentation.View.Common
{
    public class SyncAlphaRaycast : UIBehaviour, IView
    {
        Image Image;

        protected override void Start()
        {
            Image = GetComponent<Image>();
            // ObserveEveryValueChanged checks alpha every frame; the raycastTarget conditions let
            // each subscription act only on a real change, e.g. alpha going from 1 to 0.5 disables
            // hits once.
            Image.ObserveEveryValueChanged(x => x.color.a)
            .Where(x => x >= 1f)
            .Where(_ => !Image.raycastTarget)
            .Subscribe(_ => Enable())
            .AddTo(this);

            Image.ObserveEveryValueChanged(x => x.color.a)
            .Where(x => x < 1f)
            .Where(_ => Image.raycastTarget)
            .Subscribe(_ => Disable())
            .AddTo(this);

            if(Image.color.a >= 1f)
            {
                Enable();
            }
            else
            {
                Disable();
            }
        }

        private void Enable()
        {
            Image.raycastTarget = true;
        }

        private void Disable()
        {
            Image.raycastTarget = false;
        }
    }
}
