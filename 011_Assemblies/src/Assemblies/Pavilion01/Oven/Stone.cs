/*
 * Oven stone sprite that adds nothing to the base image: its prepare delegate only returns true,
 * and Perform only runs the base coroutine to completion.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Oven
{
    public class Stone : Image, IAssemblySprite
    {
        public Stone()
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
        }

        public void Bake()
        {
        }
    }
}
