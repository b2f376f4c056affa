/*
 * Holds six Bubble children for the wash screen. Prepare sizes the array, Perform fills it once
 * the base setup has finished, and Pump and Hide pass the same call on to every element.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion03.OptionWash
{
    public class Bubbles : ZennoVik.Assemblies.Core.Rect
    {
        private Bubble[] bubbles;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // The length is fixed here, but the slots stay null until Perform creates the
                // instances.
                bubbles = new Bubble[6];
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            for (int i = 0; i < bubbles.Length; ++i)
            {
                bubbles[i] = Instantiate<Bubble>();
            }
        }

        public void Pump()
        {
            // Call only after Perform has run; before that every slot is null.
            for (int i = 0; i < bubbles.Length; ++i)
            {
                bubbles[i].Pump();
            }
        }
        
        public void Hide()
        {
            for (int i = 0; i < bubbles.Length; ++i)
            {
                bubbles[i].Hide();
            }
        }
    }
}
