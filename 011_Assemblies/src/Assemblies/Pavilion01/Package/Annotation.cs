/*
 * Text element for notes on the package screen. It adds nothing to the base Text, so the Package
 * Container sets its text and position after creating it.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Package
{
    public class Annotation : Text
    {
        public Annotation()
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
    }
}
