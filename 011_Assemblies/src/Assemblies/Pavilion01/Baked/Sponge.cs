/*
 * Raw-image sponge whose image name is read from the cake model at prepare time, the same value
 * the baked container queued for loading.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Baked
{
	using ZennoVik.Assemblies.Core;

	public class Sponge : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
	{
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		/// <summary>
		/// 利用するケーキ型（スポンジ）に合わせて画像名をセット.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
			{
				// ケーキ型に合わせて変更.
				this.imageName = Models.Pavilion01.Cake.instance.sponge.imageNameBaked;

				return true;
			});
		}
	}
}
