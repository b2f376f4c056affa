/*
 * Asset set in the inspector that holds one float, the maximum count time, exposed read-only.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
	public class CountTimeEntity : ScriptableObjectGenericEntity,ICountTimeEntity
	{
		[SerializeField]
		private float maxCountTime = default(float);
		public float MaxCountTime => maxCountTime;
	}
}
