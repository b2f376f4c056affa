/*
 * An image with no behaviour of its own: the prepare delegate changes nothing and Perform just
 * runs the base coroutine.
 */
using System.Collections;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.Title
{
	public class text : Image, IAssemblySprite
	{
		public text()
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
		}
	}
}
