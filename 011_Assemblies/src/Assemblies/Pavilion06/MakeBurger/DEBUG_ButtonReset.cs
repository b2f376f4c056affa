/*
 * A debug image that, once pressed, writes 999 as the best time for burger values 1 through 7 and
 * then destroys itself, so one instance can reset the times only once.
 */
using ZennoVik.Assemblies.Core;

using static ZennoVik.Assemblies.Base;
using System.Collections;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using DAO.Prefs;
using Library;
using static Models.Pavilion06.MakeBurger;

using ZennoVik.Assemblies.Component;

namespace Assemblies.Pavilion06.MakeBurger
{

    public class DEBUG_ButtonReset : Image, IAssemblySprite
    {





        public DEBUG_ButtonReset() : base()
        {

        }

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






            this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, (UnityEngine.EventSystems.PointerEventData EventData) =>
            {

                // Each i from 1 to 7 is cast to Burger. MakeArea.EndMake treats 999 as no recorded
                // time, so the next finished game for each of these burgers stores its time
                // without the best-score flag.
                for (int i = 1; i < 8; i++)
                {
                    GameDataPavilion06.PutMakeBurgerBestTime(999, (Burger)i);
                }
                UnityEngine.Object.Destroy(this.gameObject);
            });
        }
    }
}
