/*
 * Awake caches AreaTransform's Renderer; each LateUpdate clamps this object's position per axis
 * into that Renderer's current world-space bounds.
 */
using System;
using UnityEngine;

namespace UnityModule.TransformConstraints {
	public partial class MoveAreaConstraintByTransform : MonoBehaviour {

		void Awake() => Renderer = AreaTransform.GetComponent<Renderer>();

		void LateUpdate() {
			// Bounds are read again every frame, so the area may move or scale.
			var bounds_ = Renderer.bounds;
			transform.position = new Vector3(
				x: Math.Min(bounds_.max.x, Math.Max(bounds_.min.x, transform.position.x)),
				y: Math.Min(bounds_.max.y, Math.Max(bounds_.min.y, transform.position.y)),
				z: Math.Min(bounds_.max.z, Math.Max(bounds_.min.z, transform.position.z))
			);
		}

	}

}
