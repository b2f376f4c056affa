/*
 * Shows the start overlay and adds a LabelStartBar once performed. DoAction then adds a
 * LabelStartWord and destroys the overlay after 3 seconds, the same total as the word's 1 + 1 + 1
 * second slide.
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
    public class LabelStartOverlay : Image, IAssemblySprite
    {
        
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            Instantiate<LabelStartBar>();
        }
        
        
        public void DoAction() {
            
            Instantiate<LabelStartWord>();
            
            // The overlay must stay for the whole 3 seconds, or it would vanish before the word
            // finishes.
            Destroy(gameObject, 3);
        }
    }
}
