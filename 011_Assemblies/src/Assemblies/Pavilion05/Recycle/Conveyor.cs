/*
 * Shows the conveyor belt image, adds a ConveyorCover once the base Perform has finished, and then
 * starts the "belt_move" sprite animation, which Stop can halt.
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
    public class Conveyor : Image, IAssemblySprite
    {
        /// <summary>
        /// This stays null until Perform adds the animation, so Stop must only be called after
        /// Perform has reached that step.
        /// </summary>
        private SpriteAnimation spriteAnimation;
        
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            Instantiate<ConveyorCover>();
            
            spriteAnimation = SpriteAnimation.AddComponentTo(this, "belt_move", 2, true);
        }
        
        public void Stop() {
            spriteAnimation.StopAnimation();
        }
    }
}
