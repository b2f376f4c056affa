/*
 * Prepare screen background that, once performed, listens for pointer release and rejects a
 * gripped ingredient let go over it during the Drop phase.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Libraries;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Prepare
{
    public class Background : Image, IAssemblyRawImage
    {
        public Background()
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
            // The handler is added only after base Perform finishes, so it is not attached before
            // then.
            AddEventHandler(EventTriggerType.PointerUp,  OnPointerUp);
        }

        private void OnPointerUp(PointerEventData eventData)
        {
            switch(Models.Pavilion01.Prepare.instance.phase){
                case Models.Pavilion01.Enumerates.ContainerPreparePhase.Drop:
                    // A gripped ingredient that is not already dropping means the release landed
                    // on the background. In that case the NG sound plays and the current
                    // ingredient icon is reactivated. With nothing gripped, nothing happens.
                    if(Container.instance.ingredientGripping != null && 
                       Container.instance.ingredientGripping.nowDropping == false){
                        ResourceLoader.instance.PlaySE("Pavilion01/Common/SE_NG");
                        Container.instance.ActivateCurrentIngredientIcon();
                    }
                    break;
                // The Stir and Pour phases ignore releases on the background.
                case Models.Pavilion01.Enumerates.ContainerPreparePhase.Stir:
                    break;
                case Models.Pavilion01.Enumerates.ContainerPreparePhase.Pour:
                    break;
            }
        }
    }
}
