/*
 * Mission list overlay. Perform adds a header and five tabs built from the saved mission list. It
 * marks the first mission that is neither just cleared nor saved as cleared. DoCheck later flags
 * the just-cleared tab and marks the first uncleared tab again.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Map
{
    public class OverlayMissionPanel : Rect
    {

        /// <summary>
        /// Holds the tabs in mission-list order so that DoCheck can walk through them.
        /// </summary>
        private List<OverlayMissionTab> missionList = new List<OverlayMissionTab>();

        public OverlayMissionPanel()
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

            Instantiate<OverlayMissionHeader>();

            var isAction = true;
            for (var index = 0; index < 5; ++index)
            {
                var item = Instantiate<OverlayMissionTab>();

                item.index = index;
                item.missionNo = (Models.Pavilion05.Map.MissionNo)DAO.Prefs.GameDataPavilion05.GetMissionList()[index];

                // isAction works as a one-shot flag. Only the first tab that is neither the
                // just-cleared mission nor in the saved cleared list gets isAction set to true.
                if (Models.Pavilion05.Map.instance.nowClearedMissonNo != item.missionNo && isAction &&
                !DAO.Prefs.GameDataPavilion05.GetClearedMission().Contains((int)item.missionNo)) {
                    isAction = false;
                    item.isAction = true;
                }

                missionList.Add(item);
            }
        }

        public void DoCheck() {
            var isAction = true;
            // The just-cleared tab gets DoCheck(true) and is never the marked one. Marking still
            // stops after the first uncleared tab.
            foreach (var mission in missionList) {
                if (Models.Pavilion05.Map.instance.nowClearedMissonNo == mission.missionNo) {
                    mission.DoCheck(true);
                } else if (!DAO.Prefs.GameDataPavilion05.GetClearedMission().Contains((int)mission.missionNo) && isAction) {
                    isAction = false;
                    mission.isAction = true;
                }
            }
        }
    }
}
