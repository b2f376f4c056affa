/*
 * One mission slot in the dialog. Prepare picks its icon and its horizontal offset from index and
 * missionNo. Perform adds a check mark if that mission is cleared, and the mark is animated only
 * for the mission just cleared.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Map
{
    public class DialogContentItem : Image, IAssemblySprite
    {

        /// <summary>
        /// DialogContent sets this right after Instantiate. If index stays -1 or missionNo stays
        /// Unknown, the prepare delegate returns false.
        /// </summary>
        public int index = -1;
        public Models.Pavilion05.Map.MissionNo missionNo = Models.Pavilion05.Map.MissionNo.Unknown;


        public DialogContentItem()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (index == -1 || missionNo == Models.Pavilion05.Map.MissionNo.Unknown) {
                    return false;
                }

                // The three Operation missions all use icon number 7, which the D2 two-digit
                // format turns into icon_mission07. Any other mission uses its own enum value.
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

                // Adjust the position.
                position += new UnityEngine.Vector2(280.0f * (index - 2), 0);

                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The just-cleared mission is tested first, so it gets the animated check even if it
            // is already stored as cleared. Earlier cleared missions get a static check.
            if (Models.Pavilion05.Map.instance.nowClearedMissonNo == missionNo)
            {
                var check = Instantiate<DialogContentItemCheck>();

                check.animationState = DialogContentItemCheck.AnimationState.Do;
            }
            else if (DAO.Prefs.GameDataPavilion05.GetClearedMission().Contains((int)missionNo))
            {
                var check = Instantiate<DialogContentItemCheck>();

                check.animationState = DialogContentItemCheck.AnimationState.None;
            }
        }
    }
}
