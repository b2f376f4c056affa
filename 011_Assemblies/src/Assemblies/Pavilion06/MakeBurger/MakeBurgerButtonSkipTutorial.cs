/*
 * Ends MakeArea's tutorial early. Pressing it sets the area's isFinishTutorial flag, which the
 * area's waiting sequence polls, then plays a click sound and destroys the button.
 */
using ZennoVik.Assemblies.Core;

using static ZennoVik.Assemblies.Base;
using System.Collections;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;

using ZennoVik.Assemblies.Component;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.MakeBurger
{

    public class MakeBurgerButtonSkipTutorial : Image, IAssemblySprite
    {

        public MakeArea areaRoot;



        public MakeBurgerButtonSkipTutorial() : base()
        {

        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Preparation reports not ready until areaRoot is assigned, which MakeArea does
                // right after Instantiate. The pointer handler dereferences areaRoot.
                if (areaRoot == null) return false;
                return true;
            });
        }


        public override IEnumerator Perform()
        {

            yield return StartCoroutine(base.Perform());



            this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
        }
        void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            areaRoot.isFinishTutorial = true;

            ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_button_01");
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
