/*
 * Groups one ToothCavity per tooth, Teeth.AMOUNT of them, and passes each action on to all of
 * them. Shave, Disinfect and Shape pass the same position to every cavity. Shaved, Disinfected and
 * Shaped return true only when every cavity has its flag set, and return false at the first one
 * that does not. IsHit asks a single cavity. The array is created in Prepare and filled in
 * Perform, so any call made before Perform finds null entries.
 */
using static ZennoVik.Assemblies.Base;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion04.Cavity
{
    public class TeethCavity : ZennoVik.Assemblies.Core.Rect
    {
        private ToothCavity[] cavities;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                cavities = new ToothCavity[Teeth.AMOUNT];
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Each cavity gets index i, the same index Teeth gives the tooth and gauge in that
            // position.
            for (int i = 0; i < cavities.Length; i++)
            {
                cavities[i] = Instantiate<ToothCavity>();
                cavities[i].index = i;
            }
        }

        public void Activate()
        {
            for (int i = 0; i < cavities.Length; i++)
            {
                cavities[i].Activate();
            }
        }

        public void Deactivate()
        {
            for (int i = 0; i < cavities.Length; i++)
            {
                cavities[i].Deactivate();
            }
        }

        public void Shave(Vector2 position)
        {
            for (int i = 0; i < cavities.Length; i++)
            {
                cavities[i].Shave(position);
            }
        }

        /// <summary>
        /// With no cavities the loop never runs and the result is true; with three, all three flags
        /// must be set.
        /// </summary>
        public bool Shaved()
        {
            for (int i = 0; i < cavities.Length; i++)
            {
                if (!cavities[i].shaved)
                {
                    return false;
                }
            }
            return true;
        }

        public void Disinfect(Vector2 position)
        {
            for (int i = 0; i < cavities.Length; i++)
            {
                cavities[i].Disinfect(position);
            }
        }

        public bool Disinfected()
        {
            for (int i = 0; i < cavities.Length; i++)
            {
                if (!cavities[i].disinfected)
                {
                    return false;
                }
            }
            return true;
        }

        public void Shape(Vector2 position)
        {
            for (int i = 0; i < cavities.Length; i++)
            {
                cavities[i].Shape(position);
            }
        }

        public bool Shaped()
        {
            for (int i = 0; i < cavities.Length; i++)
            {
                if (!cavities[i].shaped)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The index must be between 0 and Teeth.AMOUNT - 1. Unlike the other methods, this one
        /// checks a single cavity only.
        /// </summary>
        public bool IsHit(int index, Vector2 position)
        {
            return cavities[index].IsHit(position);
        }
    }
}
