/*
 * Title image of the mission dialog. It switches to the end-of-missions window once every listed
 * mission is cleared.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Map
{
    public class DialogContentTitle : Image, IAssemblySprite
    {

        public DialogContentTitle()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                // Only the counts are compared. When the cleared list is at least as long as the
                // mission list, window_mission_end replaces the image; otherwise the image is left
                // unchanged.
                if (DAO.Prefs.GameDataPavilion05.GetClearedMission().Count >= DAO.Prefs.GameDataPavilion05.GetMissionList().Count) {
                    imageName = "window_mission_end";
                }

                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
