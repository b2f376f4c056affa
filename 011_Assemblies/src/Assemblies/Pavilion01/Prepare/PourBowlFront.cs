/*
 * Front of the pouring bowl that also takes drag events. Each drag event counts once, and the
 * tenth asks the container to run the next phase.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion01.Prepare
{
    public class PourBowlFront : ZennoVik.Assemblies.Core.Image, IAssemblySprite, UnityEngine.EventSystems.IDragHandler
    {
        /// <summary>
        /// Counts drag events, not distance dragged.
        /// </summary>
        private const int THRESHOLD = 10;

        private int counter = 0;
        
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
        }
        
        public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            ++counter;
            // Equality fires the phase change only once; drags after the tenth raise the counter
            // but trigger nothing.
            if (counter == THRESHOLD)
                Container.instance.RunNextPhase();
        }
    }
}
