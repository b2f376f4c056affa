/*
 * Package screen background raw image whose name is built from the event season when its prepare
 * delegate runs.
 */
using System.Collections;
using UnityEngine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Package
{
    public class Background : Image, IAssemblyRawImage
    {
        public Background()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                // The Package Container registers this same path with AddPrepareRawImage, so the
                // two must change together.
                imageName = "Pavilion01/Package/{0}/background".Sprintf(
                    Models.Pavilion01.Pavilion01.EVENT_SEASON);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
