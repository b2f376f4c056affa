/*
 * A plain image used as one colour overlay layer; it adds no behaviour of its own, and
 * BackgroundPanel sets its colour and alpha right after creating it.
 */
using System.Collections;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.SellOrder {
    /*
     * 背景window色
	 */
    public class BackgroundWindowColor : Image, IAssemblySprite {
        public BackgroundWindowColor() : base () {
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
    }
}
