/*
 * Shows a can whose image is chosen by its juice, and picks a random juice when no canType has
 * been assigned before preparation.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// CustomerCanのクラス.
	/// </summary>
	public class CustomerCan : Image, IAssemblySprite
	{
		/// <summary>
		/// CanType
		/// </summary>
		public Models.Pavilion05.Entity.Can canType;

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				if (canType == null)
				{
					// The integer range runs from 1 up to one less than the number of Juice names,
					// so 0 is never drawn.
					canType = new Models.Pavilion05.Entity.Can((Models.Pavilion05.Entity.Can.Juice)Random.Range(1, System.Enum.GetNames(typeof(Models.Pavilion05.Entity.Can.Juice)).Length));
				}

				// The juice value is formatted to two digits, for example 3 gives "03".
				imageName = ZennoVik.StringExtension.Sprintf("{0:D2}", (int)canType.juice);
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
