/*
 * A single result digit. Its prepare delegate sets the image name to "count_s" plus num.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Cafu.Coroutine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion05.Recycle
{
    public class ResultNum : Image, IAssemblySprite
    {
        /// <summary>
        /// A value of -1 means unset. The delegate returns false and picks no image until the
        /// creator assigns a digit from 0 to 9, as ResultBase does right after Instantiate.
        /// </summary>
        public int num = -1;
        
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate {

                if (num == -1) {
                    return false;
                }
                
                imageName = "count_s{0}".Sprintf(num);
                
                return true;
            });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }
    }
}
