using System.Collections;
using UnityEngine;
using ZennoVik;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using ZennoVik.Behaviours;
using Models.Pavilion01;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Prepare
{
    /// <summary>
    /// Raw image that changes colour every two seconds: yellow, then red, then black.
    /// </summary>
    public class Test : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
    {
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
            // The second argument passed to Init is true.
            sequence.Init("hoge", true)
                .Wait(2f).Add(() => color = ColorParser.RGB("ffff00"))
                .Wait(2f).Add(() => color = ColorParser.RGB("ff0000"))
                .Wait(2f).Add(() => color = Color.black)
                .Run();
        }
    }
}
