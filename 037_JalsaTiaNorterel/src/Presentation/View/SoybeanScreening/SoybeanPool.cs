/*
 * Supplies soybean instances without reuse. Each Rent instantiates the prefab under the given
 * parent, and each Return destroys the object.
 */
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using UniRx.Toolkit;
using UnityEngine;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreening
{
	// デッドロックしちゃうからUniRx.ToolkitのObjectPoolは使わない
	public class SoybeanPool : ObjectPool<Soybean>, IObjectPool<Soybean>
	{
		private Soybean prefab;
		private Transform parentTransform;

		public SoybeanPool(Soybean prefab, Transform parentTransform)
		{
			this.prefab = prefab;
			this.parentTransform = parentTransform;
		}

		/// <summary>
		/// With worldPositionStays false, the copy is placed by the prefab's local values relative
		/// to the parent.
		/// </summary>
		protected override Soybean CreateInstance()
		{
			return GameObject.Instantiate(prefab, parentTransform, false);
		}

		public Soybean Rent()
		{
			return CreateInstance();
		}

		public void Return(Soybean soybean)
		{
			GameObject.Destroy(soybean.gameObject);
		}
	}
}
