/*
 * Acts as a plain scene image: after the base setup, Prepare adds a prepare callback that always
 * returns true, and Perform just waits for the base coroutine to finish.
 */
using UnityEngine;
using System.Collections;

namespace Assemblies.Pavilion01.Decoration {
    public class Background : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblyRawImage {
        public override void Prepare(){
            base.Prepare();
        onPrepareDelegateList.Add(delegate() {
            return true;
        });;
        }
        public override IEnumerator Perform(){
            yield return StartCoroutine(base.Perform());
        }
    }
}
