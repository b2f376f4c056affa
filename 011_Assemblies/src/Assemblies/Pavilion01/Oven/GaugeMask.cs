/*
 * Gauge fill that creates GaugeFront and, when Progress is called, grows its height over the bake
 * length.
 */
using UnityEngine;

namespace Assemblies.Pavilion01.Oven
{
	public class GaugeMask : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public GaugeMask() : base()
		{
		}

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

			Instantiate<GaugeFront>();
		}

		public void Progress()
		{
			Tween(Container.BAKE_DURATION, value =>
					{
						// The height is 1088 times the tweened value and the width is unchanged,
						// so a value of 0.5 gives 544.
						size = new Vector2(size.x, 1088 * value);
						imageSize = new Vector2(size.x, 1088 * value);
					});
		}


	}
}
