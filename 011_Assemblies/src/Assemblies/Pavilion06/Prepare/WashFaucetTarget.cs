/*
 * Guide marker that points at the faucet. After a 1 s wait, its "Init" sequence scales it up to
 * 1.2 over 0.5 s, then down to 0.9 over 0.25 s. WashArea destroys it when the faucet is tapped.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// ノブ
    /// </summary>
    public class WashFaucetTarget : Image, IAssemblySprite
    {
        public override void Prepare() 
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform() 
        {
            yield return StartCoroutine(base.Perform());
            
            sequence.InitOrLoad("Init", true).Wait(1).ScaleToWithWait(this, Vector3.one * 1.2f, 0.5f).ScaleToWithWait(this, Vector3.one * 0.9f, 0.25f).Run();
        }
    }
}
