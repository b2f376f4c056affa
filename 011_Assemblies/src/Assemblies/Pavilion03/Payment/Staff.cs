/*
 * The staff sprite for the payment screen: its frame and its four voice lines are chosen by the
 * staff index in the shared Models.Pavilion03.Staff model, written out in full because this class
 * has the same name. Show fades it in over half a second, and each Talk method plays one voice
 * clip on the paths the payment Container queues.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion03;
using Image = ZennoVik.Assemblies.Core.Image;
using ZennoVik;

namespace Assemblies.Pavilion03.Payment
{
    public class Staff : Image, IAssemblySprite
    {
        public Staff() : base()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // Index 1 gives staff_01.
                imageName = $"{"staff_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}";
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            FadeIn(.5f, EaseType.easeInOutSine, LoopType.none);
        }

        public void TalkCheck()
        {
            // This path must match the one queued in the payment Container's PrepareResources for
            // the clip to be among the prepared items.
            ResourceLoader.instance.PlayVoice($"Pavilion03/Payment/{"VO_staff_check_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}");
        }

        public void TalkMoney()
        {
            ResourceLoader.instance.PlayVoice($"Pavilion03/Payment/{"VO_staff_money_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}");
        }

        public void TalkThx()
        {
            ResourceLoader.instance.PlayVoice($"Pavilion03/Payment/{"VO_staff_thx_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}");
        }

        public void TalkComeAgain()
        {
            ResourceLoader.instance.PlayVoice($"Pavilion03/Payment/{"VO_staff_come_again_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}");
        }
    }
}
