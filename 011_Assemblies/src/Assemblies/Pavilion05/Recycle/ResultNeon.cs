/*
 * The neon sign on the result panel. Its prepare delegate picks one of two looping sprite
 * animations, based on the score in the model.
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
    public class ResultNeon : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate {
                
                // The "B" animation is used only when the score is above zero and beats the stored
                // recycle maximum. A tie, or a score of zero, gets the normal animation.
                if (Models.Pavilion05.Recycle.instance.gamePoint > 0 && Models.Pavilion05.Recycle.instance.gamePoint > DAO.Prefs.GameDataPavilion05.GetRecycleMaxPoint()) {
                    imageName = "recicle_result_neon_B01";

                    SpriteAnimation.AddComponentTo(this, "recicle_result_neon_B0", 2, true);
                }
                else {
                    imageName = "recicle_result_neon01";

                    SpriteAnimation.AddComponentTo(this, "recicle_result_neon0", 2, true);
                }
                
                return true;
            });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
        }
    }
}
