/*
 * Shows the cake menu background for the current season. The path is built in a preparation step
 * from EVENT_SEASON and must match the raw image the Menu Container preloads, which uses the same
 * pattern. A season value of X gives Pavilion01/Menu/X/background.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Menu
{
    public class Background : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
    {
        public Background()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                imageName = "Pavilion01/Menu/{0}/background".Sprintf(Models.Pavilion01.Pavilion01.EVENT_SEASON);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
