/*
 * A title logo that waits one second after the base Perform and then drops to y -50 over 1.5 s
 * with a bouncing ease; its prepare delegate changes nothing.
 */
using System.Collections;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.Title
{
	public class TitleLogo : Image, IAssemblySprite
	{
		public TitleLogo()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			// required
			// 準備用デリゲート
			onPrepareDelegateList.Add(()=>{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());

            this.sequence.InitOrLoad("Init")
            .Wait(1)
            .MoveToYWithWait(this, -50, 1.5f, EaseType.easeOutBounce, LoopType.none)
            .Run();

        }
	}
}
