/*
 * Static helpers that start tweens on an assembly's GameObject and return a handle to each one.
 * Most helpers add a new component from ZennoVik.Tweens to assembly.gameObject, set its target,
 * duration, ease and loop type, set destroyOnComplete, and call Run before returning it as Base. A
 * second call on the same assembly adds another component rather than reusing the first.
 * CircleMove instead hands a per-frame callback to assembly.Tween. ColorTo chains two Color tweens
 * by giving the second one a delay.
 */
using ZennoVik.Tweens;
using UnityEngine;
using AssemblyBase = ZennoVik.Assemblies.Core.Base;
using Color = UnityEngine.Color;

namespace ZennoVik.Utilities {
	public class Tween {
		/// <summary>
		/// Sets only the target alpha. No start value is assigned here, so where the fade starts
		/// from is up to the Alpha component.
		/// </summary>
		public static Base AlphaTo(AssemblyBase assembly, float alpha, float duration, EaseType easeType, LoopType loopType) {
			Alpha tween = assembly.gameObject.AddComponent<Alpha>();

			tween.to = alpha;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			// Every field is assigned before Run, so the tween starts with its final settings. The
			// handle the caller gets back is already running.
			tween.Run();

			return tween;
		}

		/// <summary>
		/// Uses a target of 1 and delegates to the overload below.
		/// </summary>
		public static Base FadeIn(AssemblyBase assembly, float duration, EaseType easeType, LoopType loopType) {
			return FadeIn(assembly, 1, duration, easeType, loopType);
		}

		/// <summary>
		/// Same steps as AlphaTo. The target can be any value, so a partial fade-in such as 0.5
		/// also works.
		/// </summary>
		public static Base FadeIn(AssemblyBase assembly, float to, float duration, EaseType easeType, LoopType loopType) {
			Alpha tween = assembly.gameObject.AddComponent<Alpha>();

			tween.to = to;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		/// <summary>
		/// Uses a target of 0 and delegates to the overload below.
		/// </summary>
		public static Base FadeOut(AssemblyBase assembly, float duration, EaseType easeType, LoopType loopType) {
			return FadeOut(assembly, 0, duration, easeType, loopType);
		}

		public static Base FadeOut(AssemblyBase assembly, float to, float duration, EaseType easeType, LoopType loopType) {
			Alpha tween = assembly.gameObject.AddComponent<Alpha>();

			tween.to = to;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base Expand(AssemblyBase assembly, float duration, EaseType easeType, LoopType loopType) {
			Scale tween = assembly.gameObject.AddComponent<Scale>();

			// Targets Vector3.one, so z is also driven to 1, not only x and y.
			tween.to = Vector3.one;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base Shrink(AssemblyBase assembly, float duration, EaseType easeType, LoopType loopType) {
			Scale tween = assembly.gameObject.AddComponent<Scale>();

			// Targets Vector3.zero on all three axes, z included.
			tween.to = Vector3.zero;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base MoveToX(AssemblyBase assembly, float x, float duration, EaseType easeType, LoopType loopType) {
			PositionX tween = assembly.gameObject.AddComponent<PositionX>();

			// Only the x coordinate is tweened. The y and z positions are left to whatever else
			// moves the object.
			tween.to = x;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base MoveToY(AssemblyBase assembly, float y, float duration, EaseType easeType, LoopType loopType) {
			PositionY tween = assembly.gameObject.AddComponent<PositionY>();

			tween.to = y;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base MoveTo(AssemblyBase assembly, float x, float y, float duration, EaseType easeType, LoopType loopType) {
			Position tween = assembly.gameObject.AddComponent<Position>();

			// z is copied from the current localPosition, so only x and y change. For example,
			// localPosition (3, 4, -2) with MoveTo(…, 10, 20, …) gives a target of (10, 20, -2).
			tween.to = new Vector3(x, y, assembly.transform.localPosition.z);
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base CircleMove(AssemblyBase assembly, float radiusX, float radiusY, float duration, bool isClockwise, LoopType loopType) {
			// The centre is read once, at call time. Each update rewrites position from this
			// captured point, so moving the assembly during the tween has no lasting effect.
			Vector2 defaultPosition = assembly.position;

			return assembly.Tween(duration, (value) => {
				// The value is scaled to degrees, then converted to radians. With centre (5, 5)
				// and radii (2, 1), value 0 gives (7, 5) and value 0.25 gives (5, 6). The first
				// update therefore places the assembly on the circle's edge, not at its centre.
				assembly.position = new Vector2(
					defaultPosition.x + Mathf.Cos(value * 360 * Mathf.Deg2Rad) * radiusX,
					defaultPosition.y + Mathf.Sin(value * 360 * Mathf.Deg2Rad) * radiusY
				);
			}, isClockwise, EaseType.linear, loopType);
		}

		/// <summary>
		/// Splits duration into two halves that run through the midpoint colour from + to. Color
		/// addition is component-wise and unclamped. From (1,0,0,1) and to (0,0,1,1) give a
		/// midpoint of (1,0,1,2).
		/// </summary>
		public static Base[] ColorTo(AssemblyBase assembly, Color from, Color to, float duration, EaseType easeType, LoopType loopType) {
			ZennoVik.Tweens.Color tween1 = assembly.gameObject.AddComponent<ZennoVik.Tweens.Color>();

			tween1.from = from;
			tween1.to = from + to;
			// The first half runs immediately, from `from` to the midpoint.
			tween1.duration = duration / 2;
			tween1.destroyOnComplete = true;
			tween1.easeType = easeType;
			tween1.loopType = loopType;

			tween1.Run();

			ZennoVik.Tweens.Color tween2 = assembly.gameObject.AddComponent<ZennoVik.Tweens.Color>();

			tween2.from = from + to;
			tween2.to = to;
			// The second half is started at once but waits duration / 2. For duration 2 it waits 1
			// second, then goes from the midpoint to `to` in 1 second.
			tween2.delay = duration / 2;
			tween2.duration = duration / 2;
			tween2.destroyOnComplete = true;
			tween2.easeType = easeType;
			tween2.loopType = loopType;

			tween2.Run();

			// Returned in run order: first half, then second half.
			return new Base[] {
				tween1,
				tween2
			};
		}

		public static Base ScaleTo(AssemblyBase assembly, float x, float y, float duration, EaseType easeType, LoopType loopType) {
			Scale tween = assembly.gameObject.AddComponent<Scale>();

			// Keeps the current local z scale, so only x and y change.
			tween.to = new Vector3(x, y, assembly.transform.localScale.z);
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.loopType = loopType;
			tween.easeType = easeType;

			tween.Run();

			return tween;
		}

		public static Base ScaleToX(AssemblyBase assembly, float x, float duration, EaseType easeType, LoopType loopType) {
			ScaleX tween = assembly.gameObject.AddComponent<ScaleX>();

			tween.to = x;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base ScaleToY(AssemblyBase assembly, float y, float duration, EaseType easeType, LoopType loopType) {
			ScaleY tween = assembly.gameObject.AddComponent<ScaleY>();

			tween.to = y;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		/// <summary>
		/// Ratios multiply assembly.scale as it is at call time. A scale of (2, 3, 1) with ratios
		/// (0.5, 2) gives a target of (1, 6, 1).
		/// </summary>
		public static Base ScaleBy(AssemblyBase assembly, float ratioX, float ratioY, float duration, EaseType easeType, LoopType loopType) {
			Scale tween = assembly.gameObject.AddComponent<Scale>();

			tween.to = new Vector3(assembly.scale.x * ratioX, assembly.scale.y * ratioY, assembly.scale.z);
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base ScaleByX(AssemblyBase assembly, float ratio, float duration, EaseType easeType, LoopType loopType) {
			ScaleX tween = assembly.gameObject.AddComponent<ScaleX>();

			// The start scale is read when this method is called. Two calls made before the first
			// tween finishes both compute their target from the same scale.
			tween.to = assembly.scale.x * ratio;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base ScaleByY(AssemblyBase assembly, float ratio, float duration, EaseType easeType, LoopType loopType) {
			ScaleY tween = assembly.gameObject.AddComponent<ScaleY>();

			// Same as ScaleByX, but for y. A y of 4 with ratio 0.25 targets 1.
			tween.to = assembly.scale.y * ratio;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base RotateTo(AssemblyBase assembly, Vector3 angle, float duration, EaseType easeType, LoopType loopType) {
			Rotation tween = assembly.gameObject.AddComponent<Rotation>();

			// The full angle vector is passed through to Rotation unchanged.
			tween.to = angle;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base RotateToX(AssemblyBase assembly, float angle, float duration, EaseType easeType, LoopType loopType) {
			// Only one axis is targeted. The other two are not touched by this tween.
			RotationX tween = assembly.gameObject.AddComponent<RotationX>();

			tween.to = angle;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base RotateToY(AssemblyBase assembly, float angle, float duration, EaseType easeType, LoopType loopType) {
			RotationY tween = assembly.gameObject.AddComponent<RotationY>();

			tween.to = angle;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base RotateToZ(AssemblyBase assembly, float angle, float duration, EaseType easeType, LoopType loopType) {
			RotationZ tween = assembly.gameObject.AddComponent<RotationZ>();

			tween.to = angle;
			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;

			tween.Run();

			return tween;
		}

		public static Base Value(AssemblyBase assembly, float duration, ZennoVik.Tweens.Value.OnUpdateTweenValueDelegate callback, bool isReverse, EaseType easeType, LoopType loopType) {
			// Has no target value. Progress reaches the caller only through callback, which, like
			// isReverse, must be set before Run.
			ZennoVik.Tweens.Value tween = assembly.gameObject.AddComponent<ZennoVik.Tweens.Value>();

			tween.duration = duration;
			tween.destroyOnComplete = true;
			tween.easeType = easeType;
			tween.loopType = loopType;
			tween.callback = callback;
			tween.isReverse = isReverse;

			tween.Run();

			return tween;
		}
	}
}
