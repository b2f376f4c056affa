/*
 * Oven temperature sprite whose image is chosen when its prepare delegate runs, from the Cake
 * model's oven temperature.
 */
using System.Collections;
using UnityEngine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Oven
{
    public class Temperature : Image, IAssemblySprite
    {
        public Temperature()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                // The temperature is read when the delegate runs, not at construction. A value of
                // 180 gives "temperature_180".
                imageName = "temperature_{0}".Sprintf(Models.Pavilion01.Cake.instance.ovenTemperature);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
