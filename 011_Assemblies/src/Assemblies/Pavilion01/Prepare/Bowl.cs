using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using Models.Pavilion01.Enumerates;

namespace Assemblies.Pavilion01.Prepare
{
    /// <summary>
    /// Mixing bowl holding the put, stir, marble and taste layers. An ingredient icon dropped on it is
    /// poured in. Stirring is a drag on it: the first drag in a stir-before phase starts the stir, and
    /// every STIR_DRAGS drags during a stir phase move the game on.
    /// </summary>
    public class Bowl : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public enum ModeForStir { Whisk, Pallet }

        private const int STIR_DRAGS = 10;

        public ModeForStir modeForStir;
        public BowlPut bowlPut;
        public BowlStir bowlStir;
        public BowlMarble bowlMarble;
        public BowlTaste bowlTaste;

        private int dragCount;

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { imageName = "bowl"; return true; });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.Drag, OnDrag);
            AddEventHandler(EventTriggerType.Drop, OnDrop);
        }

        public void Hide(float duration)
        {
            FadeOut(duration);
        }

        private void OnDrop(PointerEventData eventData)
        {
            var icon = Container.instance.ingredientGripping;
            if (null != icon) { icon.Drop(); }
        }

        private void OnDrag(PointerEventData eventData)
        {
            var phase = Models.Pavilion01.Prepare.instance.phase;
            if ((phase < ContainerPreparePhase.StirBeforeByWhisk || phase > ContainerPreparePhase.Stir) && phase != ContainerPreparePhase.TasteStir) {
                return;
            }
            // The tool of the current mode follows the stir in place of the guiding finger.
            var container = Container.instance;
            if (modeForStir == ModeForStir.Whisk && null != container.whisk) { container.whisk.Show(); }
            if (modeForStir == ModeForStir.Pallet && null != container.pallet) { container.pallet.Show(); }
            if (null != container.finger) { container.finger.alpha = 0f; }
            if (phase < ContainerPreparePhase.Stir || ++dragCount % STIR_DRAGS == 0) {
                container.RunNextPhase();
            }
        }
    }
}
