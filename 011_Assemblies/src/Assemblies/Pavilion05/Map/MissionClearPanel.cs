/*
 * Mission-clear screen. Perform stops the background music and plays the finish sound effect. It
 * then creates the spinning background, the car and the label, and each of these runs its own
 * timed animation.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.Map
{
    public class MissionClearPanel : Rect
    {

        public MissionClearPanel()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            ResourceLoader.instance.StopBGM();

            ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_finish");

            Instantiate<MissionClearBackground>();

            Instantiate<MissionClearCar>();

            Instantiate<MissionClearLabel>();
        }
    }
}
