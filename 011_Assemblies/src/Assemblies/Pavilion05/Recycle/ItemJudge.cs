/*
 * Shows the score change for a judged item, using "point_up30", "point_up10" or "point_down10" by
 * Type. After performing, it shrinks to half size over 0.5 seconds and is destroyed one second
 * later.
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
    public class ItemJudge : Image, IAssemblySprite
    {
        public enum Type {
            Correct,
            CorrectOther,
            Incorrect,
            Unknown,
        }
        
        /// <summary>
        /// Set this right after Instantiate. If it is still Unknown, the prepare delegate returns
        /// false and chooses no image.
        /// </summary>
        public Type type = Type.Unknown;
        
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate {

                if (type == Type.Unknown) {
                    return false;
                }
                
                switch (type) 
                {
                case Type.Correct:
                    imageName = "point_up30";
                    break;
                case Type.CorrectOther:
                    imageName = "point_up10";
                    break;
                case Type.Incorrect:
                    imageName = "point_down10";
                    break;
                }
                
                return true;
            });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            // The shrink and the one-second Destroy start together, so the image lingers for half
            // a second after it finishes shrinking.
            ScaleTo(scale / 2, 0.5f, EaseType.linear, LoopType.none);
            Destroy(gameObject, 1);
        }
    }
}
