/*
 * Groups the pan's back, front, griddle and dough, creating them as children in that order in
 * Perform. Show fades in the back, front and griddle over the given time, but not the dough.
 * Withdraw moves the whole pan down to y -1500 over one second.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using UnityEngine;

namespace Assemblies.Pavilion01.Prepare
{
    public class Pan : ZennoVik.Assemblies.Core.Rect
    {
        private PanBack panBack;
        private PanFront panFront;
        private Griddle griddle;
        /// <summary>
        /// Only the dough is exposed; the other parts are used only by Show.
        /// </summary>
        public Dough dough;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            panBack = this.Instantiate<PanBack>();
            panFront = this.Instantiate<PanFront>();
            griddle = this.Instantiate<Griddle>();
            dough = this.Instantiate<Dough>();
        }

        public void Withdraw()
        {
            MoveToY(-1500f, 1f, EaseType.easeOutSine);
        }

        public void Show(float time)
        {
            // Requires Perform to have run first. Otherwise these fields are null and the calls
            // throw NullReferenceException.
            panBack.FadeIn(time, EaseType.linear);
            panFront.FadeIn(time, EaseType.linear);
            griddle.FadeIn(time, EaseType.linear);
        }
    }
}
