/*
 * Builds the inside of the mission dialog. After the base Perform finishes, it adds the close
 * button, the title, the main panel and five mission items. Each item gets its slot number and its
 * mission from the saved mission list.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Map
{
    public class DialogContent : Image, IAssemblySprite
    {

        public DialogContent()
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

            Instantiate<DialogButtonClose>();

            Instantiate<DialogContentTitle>();
            Instantiate<DialogContentMain>();

            // This reads slots 0 to 4 of GetMissionList, so the saved list must hold at least five
            // entries. Each stored int is cast straight to MissionNo.
            for (var index = 0; index < 5; ++index)
            {
                var item = Instantiate<DialogContentItem>();

                item.index = index;
                item.missionNo = (Models.Pavilion05.Map.MissionNo)DAO.Prefs.GameDataPavilion05.GetMissionList()[index];
            }
        }
    }
}
