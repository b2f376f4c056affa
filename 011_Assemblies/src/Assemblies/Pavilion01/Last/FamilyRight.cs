/*
 * Draws the right family figure on the final screen as a sprite; it only adds a preparation step
 * that does nothing and reports success, and runs the base Perform, so what it shows comes from
 * the base image class.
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
    public class FamilyRight : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public FamilyRight()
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
