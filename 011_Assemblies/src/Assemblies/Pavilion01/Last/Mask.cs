/*
 * Image the Last Container places over the final scene once the opening voice has played; beyond
 * the base image behaviour it only adds a preparation step that does nothing and reports success.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Last
{
    public class Mask : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
    {
        public Mask()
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
        }
    }
}
