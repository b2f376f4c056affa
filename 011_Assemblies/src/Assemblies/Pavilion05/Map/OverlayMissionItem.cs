/*
 * Mission icon for the overlay. It loads an icon_mission image chosen from missionNo, and its
 * Perform only runs the base behaviour.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.Map
{
    public class OverlayMissionItem : Image, IAssemblySprite
    {

        /// <summary>
        /// Must be set before Prepare runs; if it is Unknown, the prepare delegate returns false.
        /// </summary>
        public Models.Pavilion05.Map.MissionNo missionNo = Models.Pavilion05.Map.MissionNo.Unknown;

        public OverlayMissionItem()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (missionNo == Models.Pavilion05.Map.MissionNo.Unknown) {
                    return false;
                }

                // Uses the same numbering as the dialog's items: Operation1 to Operation3 all show
                // icon_mission07, and every other mission uses its own enum value as two digits.
                switch (missionNo) {
                    case Models.Pavilion05.Map.MissionNo.Operation1:
                    case Models.Pavilion05.Map.MissionNo.Operation2:
                    case Models.Pavilion05.Map.MissionNo.Operation3:
                        imageName = ("icon_mission{0:D2}".Sprintf(7));
                        break;
                    default:
                        imageName = ("icon_mission{0:D2}".Sprintf((int)missionNo));
                        break;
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
