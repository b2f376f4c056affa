/*
 * Circle image that the menu buttons spawn as a child when selected. It has no behaviour of its
 * own beyond the base image lifecycle, and its Prepare delegate reports ready immediately.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion04.Menu {
    public class ImgCircle : Image, IAssemblySprite {
        public ImgCircle() {
        }

        public override void Prepare() {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }
    }
}
