/*
 * A sprite image with no behaviour of its own: its prepare step always succeeds and Perform only
 * runs the base class's perform coroutine.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Operation
{
    public class TimerSecLabel : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareTimerSecLabel);
        }
        private bool OnPrepareTimerSecLabel()
        {
            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
