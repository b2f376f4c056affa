/*
 * Keeps the object's world position inside the box AreaBounds, checked every LateUpdate.
 */
using System;
using UnityEngine;

namespace UnityModule.TransformConstraints {
	public partial class MoveAreaConstraint : MonoBehaviour {

		/// <summary>
		/// Each axis is clamped, e.g. min 0, max 10, x 12 gives Max(0,12)=12, then Min(10,12)=10.
		/// </summary>
		void LateUpdate() => transform.position = new Vector3(
			x: Math.Min(AreaBounds.max.x, Math.Max(AreaBounds.min.x, transform.position.x)),
			y: Math.Min(AreaBounds.max.y, Math.Max(AreaBounds.min.y, transform.position.y)),
			z: Math.Min(AreaBounds.max.z, Math.Max(AreaBounds.min.z, transform.position.z))
		);

	}

}
