/*
 * A hint icon that pulses to draw attention to the fast-forward button. Show makes it visible,
 * runs two bursts of two grow-and-shrink pulses with half-second pauses before them, and then
 * hides it again. The container triggers Show through Conveyor.ShowFastIcon when the customer list
 * reaches five, and HideFastIcon zeroes alpha directly at game end.
 */
using System.Collections;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion06.SellOrder {
    /*
     * アニメーションアイコン
	 */
    public class ButtonFastIcon : Image, IAssemblySprite {
        public ButtonFastIcon() : base () {
        }

        public override void Prepare () {
            base.Prepare ();
            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform () {
            yield return StartCoroutine(base.Perform());
        }

        /*
         * アイコンの表示
		 */
        public void Show () {
            alpha = 1f;

            // Timing: a 0.5 s wait, then two pulses of 0.1 s up to 1.1× and 0.25 s down to 0.9×
            // (0.7 s). Then another 0.5 s wait and two more pulses follow, about 2.4 s in total
            // before alpha returns to 0.
            sequence.InitOrLoad("Show").Wait(0.5f).ScaleToWithWait(this, UnityEngine.Vector3.one * 1.1f, 0.1f).ScaleToWithWait(this, UnityEngine.Vector3.one * 0.9f, 0.25f).ScaleToWithWait(this, UnityEngine.Vector3.one * 1.1f, 0.1f).ScaleToWithWait(this, UnityEngine.Vector3.one * 0.9f, 0.25f).Wait(0.5f).ScaleToWithWait(this, UnityEngine.Vector3.one * 1.1f, 0.1f).ScaleToWithWait(this, UnityEngine.Vector3.one * 0.9f, 0.25f).ScaleToWithWait(this, UnityEngine.Vector3.one * 1.1f, 0.1f).ScaleToWithWait(this, UnityEngine.Vector3.one * 0.9f, 0.25f).Add(() => {
                alpha = 0f;
            }).Run();
        }
    }
}
