/*
 * Animates the stamp that was just earned on a reward card and decides what comes after it. Only
 * the stamp whose index equals the saved stamp count animates, and only while the get animation is
 * pending. After it lands, control passes either back to the container or to the parent box's
 * GetItem.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion06.Reward {

    public class Stamp : Image, IAssemblySprite {
        public RewardPresentBox parentBox;
        public int index = -1;

        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                if(parentBox == null || index == -1) {
                    return false;
                }
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            if(Models.Pavilion06.Reward.instance.isPlayGetAnimation && index == DAO.Prefs.GameDataPavilion06.GetStampNum()) {
                alpha = 0f;
                // The stamp starts invisible at twenty times its size and one order above its
                // neighbours. After 2 s it fades in while shrinking over 0.5 s to Vector3.one, not
                // to its original scale.
                scale *= 20f;
                sortingOrder += 1;
                sequence.InitOrLoad("Init")
                    .Wait(2f)
                    .PlaySE("Pavilion06/Reward/SE_stamp")
                    .AlphaTo(this, 1f, 0.5f)
                    .ScaleToWithWait(this, UnityEngine.Vector3.one, 0.5f)
                    .Add(delegate () {
                        parentBox.DidStamp();
                    })
                    .PlayVoice("Pavilion06/Reward/VO_mc_stamp_start")
                    .Wait(1f)
                    .WaitForFinishPlayVoice()
                    .Add(delegate () {
                        // Music is muted only for the stamp-get effect and set back to 1
                        // afterwards.
                        ResourceLoader.instance.GetAudioSource("BGM").volume = 0f;
                    })
                    .PlaySE("Pavilion06/Reward/SE_stamp_get")
                    .Wait(1f)
                    .WaitForFinishPlaySE()
                    .Add(delegate () {
                        ResourceLoader.instance.GetAudioSource("BGM").volume = 1f;
                    })
                    .PlayVoice("Pavilion06/Reward/VO_mc_stamp_end")
                    .Wait(1f)
                    .WaitForFinishPlayVoice()
                    .Add(delegate () {
                        sortingOrder -= 1;
                        Container.instance.nowMoving = false;
                        // Every fifth stamp completes a box. Index 10 calls GetItem, which
                        // finishes with its own ProcessEnd, while index 7 ends the step here.
                        // nowMoving is cleared in both cases.
                        if(index % 5 != 0) {
                            Container.instance.ProcessEnd();
                        } else {
                            parentBox.GetItem();
                        }
                    })
                    .Run()
                ;
            }
        }
    }
}
