/*
 * One score digit image. Change switches it to "count_s" plus the number, so callers pass a single
 * digit from 0 to 9.
 */
using System.Collections;
using UnityEngine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Recycle
{
    public class Point : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }

        public void Change(int num) {
            
            imageName = "count_s{0}".Sprintf(num);
        }
    }
}
