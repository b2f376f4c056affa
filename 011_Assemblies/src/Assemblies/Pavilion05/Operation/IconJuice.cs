using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// IconJuiceのクラス.
	/// </summary>
	public class IconJuice : Image, IAssemblySprite
	{
		/// <summary>
		/// 中身のジュース
		/// </summary>
		public Models.Pavilion05.Entity.Can.Juice juiceType;

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// Prepare waits until a juice is assigned, because the image name is built from
				// it.
				if (juiceType == 0)
				{
					return false;
				}

				// Two-digit image name, e.g. juice 7 gives "07".
				imageName = ZennoVik.StringExtension.Sprintf("{0:D2}", (int)(juiceType));
				return true;
			});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
