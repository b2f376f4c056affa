/*
 * Shows a picture chosen by the current cake type on the final screen. The image name is set in a
 * preparation step, so it reflects the cake type at that moment: Cake12 gives
 * Pavilion01/Last/img_substance_cake12 and Cake11_2 gives img_substance_cake11_2.
 */
using System;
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
    public class Frame : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
    {
        public Frame()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                imageName = string.Format("Pavilion01/Last/img_substance_{0}", Models.Pavilion01.Cake.instance.cakeType.ToString().ToLower());
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
