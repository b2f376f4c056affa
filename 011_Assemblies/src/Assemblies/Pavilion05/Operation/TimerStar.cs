/*
 * A star sprite whose horizontal slot comes from its index, and which switches to an "off" image
 * once the elapsed time passes that star's threshold from the Operation model.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Operation
{
    public class TimerStar : Image, IAssemblySprite
    {
        public int index = -1;

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareTimerStar);
        }
        private bool OnPrepareTimerStar()
        {
            // Prepare fails while index is still -1, so the creator must set index right after
            // Instantiate. Values 1 to 3 pick an x slot, and any other value keeps the current
            // position.
            if (index == -1)
                return false;

            switch (index)
            {
                case 1:
                    position = new UnityEngine.Vector2(-425f, position.y);
                    break;
                case 2:
                    position = new UnityEngine.Vector2(20f, position.y);
                    break;
                case 3:
                    position = new UnityEngine.Vector2(440f, position.y);
                    break;
            }

            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void CheckTime(int time)
        {
            // Index 1 reads TIMER_TIME[0]. The comparison is strict, so the star turns off only
            // once time exceeds the threshold, and nothing here turns it back on.
            if (time > Models.Pavilion05.Operation.TIMER_TIME[index - 1])
                imageName = "time_gauge_star_off";

        }
    }
}
