/*
 * Generic cake part sprite; the Package Container assigns its image, sheet, position and depth,
 * and it resizes itself only for Cake16.
 */
using System;
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Package
{
    public class CakeParts : Image, IAssemblySprite
    {
        public CakeParts()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            // Runs after base Perform and replaces the scale with 1.3 on x and y, discarding any
            // earlier scaling instead of multiplying it.
            if(Models.Pavilion01.Cake.instance.cakeType.Equals(
                Models.Pavilion01.Enumerates.CakeType.Cake16))
            {
                this.scale = new Vector3(1.3f, 1.3f, 1);
            }
        }
    }
}
