/*
 * Floating mission icon. Prepare picks an info_mission image from missionNo, and Perform starts
 * the same random-delay hop that EventPoint uses in state 1.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion05.Map
{
    public class MissionIcon : Image, IAssemblySprite
    {

        /// <summary>
        /// Must be set before Prepare runs; if it is left Unknown, the prepare delegate returns
        /// false.
        /// </summary>
        public Models.Pavilion05.Map.MissionNo missionNo = Models.Pavilion05.Map.MissionNo.Unknown;

        public MissionIcon()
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

                // Operation1 to Operation3 all use number 7, which gives info_mission07 through
                // the D2 two-digit format. Other missions use their enum value, so a value of 3
                // gives info_mission03.
                switch (missionNo) {
                    case Models.Pavilion05.Map.MissionNo.Operation1:
                    case Models.Pavilion05.Map.MissionNo.Operation2:
                    case Models.Pavilion05.Map.MissionNo.Operation3:
                        imageName = ("info_mission{0:D2}".Sprintf(7));
                        break;
                    default:
                        imageName = ("info_mission{0:D2}".Sprintf((int)missionNo));
                        break;
                }

                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The pause is 1.5 to 3.5 s, because the int Random.Range excludes its upper bound of
            // 6. The icon then rises 50 units over 0.25 s and falls back with a bounce 0.3 s
            // later.
            sequence.InitOrLoad("Init", true).Wait(1.0f + 0.5f * UnityEngine.Random.Range(1, 6)).Add(delegate(){
                MoveByY(50.0f, 0.25f, ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType.none);
            }).Wait(0.3f).Add(delegate(){
                MoveByY(-50.0f, 0.25f, ZennoVik.Tweens.EaseType.easeOutBounce, ZennoVik.Tweens.LoopType.none);
            }).Wait(0.3f).Run();
        }
    }
}
