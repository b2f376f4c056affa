/*
 * Apron image for the ready step. For boy or girl patients it is shifted 10 units right once
 * prepared; other types keep their prepared position. Show fades it in over 0.1 s.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using Models.Pavilion04;

namespace Assemblies.Pavilion04.Ready
{
    public class Apron : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Reads the patient model's type, so the type must be set before this delegate
                // runs.
                switch (Models.Pavilion04.Patient.instance.type)
                {
                    case Models.Pavilion04.Patient.Type.Boy:
                    case Models.Pavilion04.Patient.Type.Girl:
                        position = new Vector2(position.x + 10, position.y);
                        break;
                    default:
                        break;
                }
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();
        }

        public void Show()
        {
            FadeIn(0.1f, EaseType.easeInOutSine, LoopType.none);
        }
    }
}
