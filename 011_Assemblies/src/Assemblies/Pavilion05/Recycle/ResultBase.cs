/*
 * The result panel. After the base Perform, it adds the neon sign and the star, then three
 * ResultNum digits 150 apart taken from the model's gamePoint. Finally it scales itself to full
 * size over one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Cafu.Coroutine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion05.Recycle
{
    public class ResultBase : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            //ネオン管
            Instantiate<ResultNeon>();
            
            //星
            Instantiate<ResultStar>();
            
            // Each digit is set right after creation, because ResultNum picks no image while num
            // is -1. For example, gamePoint 256 gives 6, 5 and 2.
            var num1 = Instantiate<ResultNum>();
            num1.position += new Vector2(150, 0);
            num1.num = Models.Pavilion05.Recycle.instance.gamePoint % 10;
            
            var num10 = Instantiate<ResultNum>();
            num10.num = Models.Pavilion05.Recycle.instance.gamePoint / 10 % 10;
            
            var num100 = Instantiate<ResultNum>();
            num100.position += new Vector2(-150, 0);
            // The % 10 keeps the hundreds digit between 0 and 9 even if gamePoint goes above 999.
            num100.num = Models.Pavilion05.Recycle.instance.gamePoint / 100 % 10;

            ScaleTo(Vector3.one, 1, EaseType.linear);
        }
    }
}
