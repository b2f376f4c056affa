/*
 * The closed-cap image of the car, picked by car index like the other refuel backgrounds. Hide
 * removes it at once by destroying its game object, with no fade; the refuel Container shows the
 * open-cap image first and then calls Hide.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using Models.Pavilion03;
using Image = ZennoVik.Assemblies.Core.Image;
using ZennoVik;

namespace Assemblies.Pavilion03.Refuel
{
    public class BackgroundCapClose : Image, IAssemblyRawImage
    {
        public BackgroundCapClose() : base()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                imageName = $"Pavilion03/Refuel/{"car_cap_close_{0:D2}".Sprintf(Car.instance.index)}";
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Hide()
        {
            GameObject.Destroy(gameObject);
        }
    }
}
