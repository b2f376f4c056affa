/*
 * Back button on the operation screen. After Perform registers its pointer-down handler, each
 * press asks Root to toggle between the title container and the operation container. It plays no
 * sound and keeps no state.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using UnityEngine.EventSystems;
using DAO;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Operation
{
    public class ButtonBack : Image, IAssemblySprite
    {
        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Both container types go to Root's toggle, and Root decides which one is shown and
            // which is hidden.
            Root.instance.ToggleContainer<global::Assemblies.Pavilion05.Title.Container, global::Assemblies.Pavilion05.Operation.Container>();
        }
    }
}
