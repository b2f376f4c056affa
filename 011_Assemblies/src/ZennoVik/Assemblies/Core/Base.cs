/*
 * Gives a scene object serialized position, depth, rotation, scale and sorting values, and pushes
 * each one onto its transform through the Apply methods whenever a property setter runs. Prepare
 * queues a delegate that applies all four again. Instantiate<T> derives a Resources path from T's
 * full type name, caches the loaded prefab in this instance's prefabMap, and clones it. It then
 * parents the clone where the child chooses, resets its local transform and copies layer, tag and
 * an empty sorting layer name from this object. The tween helpers pass this object to
 * ZennoVik.Utilities.Tween, and the By variants first add the delta to the current value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using System.Linq;

using UniRx;

using ZennoVik;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using ZennoVik.Utilities;

using UnityEngine;
using UnityEngine.UI;

namespace ZennoVik.Assemblies.Core
{
	public class Base : ZennoVik.Assemblies.Base
	{
		[SerializeField]
        private float _depth = 0;

        [SerializeField]
        protected int _sortingOrder = 0;

        protected bool applyingSorting = false;

        [SerializeField]
        private Vector2 _position = Vector2.zero;

        [SerializeField]
        private Vector3 _rotation = Vector3.zero;

        [SerializeField]
        private Vector3 _scale = Vector3.one;

        /// <summary>
        /// An empty value means the getter reports "Inherit", and Instantiate copies this raw value
        /// into children whose own value is empty.
        /// </summary>
        [SerializeField]
        [SortingLayerName_]
        protected string _sortingLayerName = string.Empty;

        /// <summary>
        /// Per-instance prefab cache keyed by the path from DeterminatePrefabPathForChild;
        /// OnDestroy clears it.
        /// </summary>
        private Dictionary<string, GameObject> _prefabMap = new Dictionary<string, GameObject>();

        /// <summary>
        /// When set, OnDestroy uses it to decrement the loader's reference counter for this
        /// resource.
        /// </summary>
        private ResourceInformation _resourceInformation = null;

        public Base() { }

        public Vector2 position
        {
            get
            {
                return _position;
            }
            // Unlike depth, the setter applies on every assignment, even when the value is
            // unchanged.
            set
            {
                _position = value;
                ApplyPosition();
            }
        }

        public float depth
        {
            get
            {
                return _depth;
            }
            set
            {
                if (_depth != value) {
                    _depth = value;
                    ApplyPosition();
                }
            }
        }

        public Vector3 rotation
        {
            get
            {
                return _rotation;
            }
            set
            {
                _rotation = value;
                ApplyRotation();
            }
        }

        public Vector3 scale
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
                ApplyScale();
            }
        }

        public virtual string sortingLayerName
        {
            // Null or empty reads as "Inherit". The setter compares against the raw field, so
            // assigning "Inherit" to an empty field counts as a change and stores the literal
            // string.
            get
            {
                if (string.IsNullOrEmpty(_sortingLayerName)) {
                    return "Inherit";
                }

                return _sortingLayerName;
            }
            set
            {
                if (_sortingLayerName != value) {
                    _sortingLayerName = value;
                    ApplySorting();
                }
            }
        }

        public virtual int sortingOrder
        {
            get
            {
                return _sortingOrder;
            }
            set
            {
                if (_sortingOrder != value) {
                    _sortingOrder = value;
                    ApplySorting();
                }
            }
        }

        public Dictionary<string, GameObject> prefabMap
        {
            get
            {
                return _prefabMap;
            }
            set
            {
                if (_prefabMap != value) {
                    _prefabMap = value;
                }
            }
        }

        public ResourceInformation resourceInformation
        {
            get
            {
                return _resourceInformation;
            }
            set
            {
                if (_resourceInformation != value) {
                    _resourceInformation = value;
                }
            }
        }

        /// <summary>
        /// Base teardown runs first. The decrement is skipped when there is no loader instance or
        /// no resource information was assigned.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            if (null != ResourceLoader.instance && null != resourceInformation) {
                ResourceLoader.instance.DecrementReferenceCounter(resourceInformation);
            }
            _prefabMap.Clear();
            _resourceInformation = null;
        }

        public override void Prepare()
        {
            base.Prepare();
            // Re-applies the serialized values, which may have been set in the inspector, to the
            // transform. The delegate returns true at once because it has no condition to wait on.
            onPrepareDelegateList.Add(() => {
				ApplyPosition();
                ApplyRotation();
                ApplyScale();
                ApplySorting();
                return true;
            });
        }

        /// <summary>
        /// The base implementation yields nothing, so it ends on the first step.
        /// </summary>
        public override IEnumerator Perform()
        {
            yield break;
        }

        public bool HasParent()
        {
            return HasParent<ZennoVik.Assemblies.Core.Base>();
        }

        /// <summary>
        /// Inspects only the immediate parent, never further ancestors, and is false for a root
        /// object.
        /// </summary>
        public bool HasParent<T>() where T : ZennoVik.Assemblies.Core.Base
        {
            return null != gameObject.transform.parent
                        && null != gameObject.transform.parent.gameObject
                        && gameObject.transform.parent.gameObject.HasComponent<T>();
        }

        public ZennoVik.Assemblies.Core.Base GetParent()
        {
            return GetParent<ZennoVik.Assemblies.Core.Base>();
        }

        /// <summary>
        /// Returns null rather than throwing when the immediate parent lacks a T component.
        /// </summary>
        public T GetParent<T>() where T : ZennoVik.Assemblies.Core.Base
        {
            if (!HasParent<T>()) {
                return null;
            }
            return gameObject.transform.parent.gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Unity cannot start a coroutine on an inactive or disabled behaviour, so the call is
        /// skipped. The stored values take effect the next time ApplySorting runs, for example from
        /// the Prepare delegate.
        /// </summary>
        protected internal virtual void ApplySorting()
        {
            if(isActiveAndEnabled) {
                StartCoroutine(ApplySortingCoroutine());
            }
        }

        /// <summary>
        /// The base class has no sorting to apply, so this ends immediately.
        /// </summary>
        protected virtual IEnumerator ApplySortingCoroutine()
        {
            yield break;
        }

        /// <summary>
        /// Rect instances position themselves through ApplyAnchoredPosition. Any other object gets
        /// x and y from position and z from -depth: position (3, 4) with depth 2 becomes
        /// localPosition (3, 4, -2).
        /// </summary>
        protected internal virtual void ApplyPosition()
        {
            if(this is Rect) {
                ((Rect)this).ApplyAnchoredPosition();
            }
            else {
                transform.localPosition = new Vector3(_position.x, _position.y, -_depth);
            }
        }

        protected internal virtual void ApplyRotation()
        {
            // The stored vector holds Euler angles in degrees, converted to a quaternion on every
            // apply.
            transform.localRotation = Quaternion.Euler(_rotation);
        }

        protected internal virtual void ApplyScale()
        {
            transform.localScale = _scale;
        }

        public T Instantiate<T>() where T : ZennoVik.Assemblies.Core.Base
        {
            return Instantiate<T>(null, null);
        }

        public T Instantiate<T>(Action<T> onInstantiated) where T : ZennoVik.Assemblies.Core.Base
        {
            return Instantiate<T>(null, onInstantiated);
        }

        public T Instantiate<T>(GameObject prefab) where T : ZennoVik.Assemblies.Core.Base
        {
            return Instantiate<T>(prefab, null);
        }

        public T Instantiate<T>(GameObject prefab, Action<T> onInstantiated) where T : ZennoVik.Assemblies.Core.Base
        {
            // LoadPrefabInstanceForChild throws before cloning when the prefab cannot be loaded.
            GameObject childGameObject = GameObject.Instantiate(LoadPrefabInstanceForChild<T>());
            // Unity appends "(Clone)" to cloned names, and removing it makes the child's name
            // match the prefab's.
            childGameObject.name = childGameObject.name.Replace("(Clone)", string.Empty);
            // Throws with the prefab path and type name when the prefab has no T component.
            if (null == childGameObject.GetComponent<T>() || !(childGameObject.GetComponent<T>() is T)) {
                throw new ZennoVikException("\"Assets/Resources/Prefabs/{0}\" does not include \"{1}\".".Sprintf(DeterminatePrefabPathForChild<T>(), typeof(T).FullName));
            }

            T child = childGameObject.GetComponent<T>();
            // The child is registered through ObserveToPerform before it is reparented or
            // configured.
            ObserveToPerform(child);
            // The child takes this object's layer and tag.
            childGameObject.layer = gameObject.layer;
            childGameObject.tag = gameObject.tag;
            // The child, not the parent, picks the final parent transform. For example, Container
            // overrides this to place itself under the canvas root.
            childGameObject.transform.SetParent(child.DeterminateParentTransform(gameObject));
            // Resets position, rotation and scale to identity relative to the new parent.
            childGameObject.transform.localPosition = Vector3.zero;
			childGameObject.transform.localRotation = Quaternion.identity;
			childGameObject.transform.localScale = Vector3.one;
            // Only a child with no layer name of its own inherits this raw value. If this value is
            // also empty, the child still reads as "Inherit".
            if (string.IsNullOrEmpty(child._sortingLayerName)) {
                child._sortingLayerName = _sortingLayerName;
            }
            // A Rect parent re-sorts its children after each addition.
            if(this is ZennoVik.Assemblies.Core.Rect) {
                ((ZennoVik.Assemblies.Core.Rect)this).SortChildren();
            }

			// The callback sees the child already parented and configured, just before it is
			// returned.
			if (null != onInstantiated) {
				onInstantiated(child);
			}
            return child;
        }

        /// <summary>
        /// The default ignores the candidate and returns this object's own layer name, which
        /// includes the "Inherit" fallback.
        /// </summary>
        protected virtual string DeterminateSortingLayerName(GameObject candidateParent = null)
        {
            return sortingLayerName;
        }

        protected virtual GameObject DeterminateParentGameObject(GameObject candidateParent)
        {
            return candidateParent;
        }

        /// <summary>
        /// The default uses the candidate's transform, so a null candidate would need an override.
        /// </summary>
        protected virtual Transform DeterminateParentTransform(GameObject candidateParent)
        {
            return DeterminateParentGameObject(candidateParent).transform;
        }

        protected virtual string DeterminatePrefabPathForChild<T>() where T : ZennoVik.Assemblies.Core.Base
        {
            // Strips one leading "Assemblies." or "ZennoVik." and turns the remaining dots into
            // slashes. For example, "ZennoVik.Assemblies.Core.Rect" becomes
            // "Assemblies/Core/Rect"; the regex removes only the first matching segment.
            return Regex.Replace(Regex.Replace(typeof(T).FullName, @"^(Assemblies|ZennoVik)\.", string.Empty), @"\.", "/");
        }

		/// <summary>
		/// Loads and caches the prefab on a miss or when the cached entry is null. A failed load
		/// stores null before throwing, so the next call retries the load.
		/// </summary>
		private GameObject LoadPrefabInstanceForChild<T>() where T : ZennoVik.Assemblies.Core.Base
        {
            string className = DeterminatePrefabPathForChild<T>();
            if(!prefabMap.ContainsKey(className) || null == prefabMap[className]) {
                prefabMap[className] = Resources.Load<GameObject>("Prefabs/{0}".Sprintf(className));
                if(null == prefabMap[className]) {
                    throw new ZennoVikException("Could not load Prefab from \"Assets/Resources/{0}\"".Sprintf(className));
                }
            }
            return prefabMap[className];
        }

        /// <summary>
        /// Generic value tween: the callback receives the interpolated values, and this object is
        /// passed along as the tween's owner.
        /// </summary>
        public ZennoVik.Tweens.Base Tween(float duration, ZennoVik.Tweens.Value.OnUpdateTweenValueDelegate callback, bool isReverse = false, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.Value(this, duration, callback, isReverse, easeType, loopType);
        }

        /// <summary>
        /// Jumps to from through the position setter, which drops from.z because position is a
        /// Vector2, then tweens to to. Its default ease is easeInOutSine, while MoveTo defaults to
        /// easeOutSine.
        /// </summary>
        public ZennoVik.Tweens.Base Move(Vector3 from, Vector3 to, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeInOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            position = from;
            return MoveTo(to, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base MoveTo(float x, float y, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.MoveTo(this, x, y, duration, easeType, loopType);
        }

		/// <summary>
		/// Only x and y of the vector are used; z is ignored.
		/// </summary>
		public ZennoVik.Tweens.Base MoveTo(Vector3 vector, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.MoveTo(this, vector.x, vector.y, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base MoveToX(float x, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.MoveToX(this, x, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base MoveToY(float y, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.MoveToY(this, y, duration, easeType, loopType);
        }

		/// <summary>
		/// The target is fixed from the position at call time: position (10, 5) moved by (2, -1)
		/// tweens to (12, 4).
		/// </summary>
		public ZennoVik.Tweens.Base MoveBy(float deltaX, float deltaY, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.MoveTo(this, position.x + deltaX, position.y + deltaY, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base MoveBy(Vector3 vector, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.MoveTo(this, position.x + vector.x, position.y + vector.y, duration, easeType, loopType);
        }

		/// <summary>
		/// Converts the delta into an absolute x target from the current position and forwards it
		/// to MoveToX.
		/// </summary>
		public ZennoVik.Tweens.Base MoveByX(float deltaX, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.MoveToX(this, position.x + deltaX, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base MoveByY(float deltaY, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.MoveToY(this, position.y + deltaY, duration, easeType, loopType);
        }

        /// <summary>
        /// Uses the same radius on both axes, and loops by default, unlike the other helpers.
        /// </summary>
        public ZennoVik.Tweens.Base CircleMove(float radius, float duration, bool isClockwise = true, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.loop)
        {
            return ZennoVik.Utilities.Tween.CircleMove(this, radius, radius, duration, isClockwise, loopType);
        }

        public ZennoVik.Tweens.Base CircleMove(float radiusX, float radiusY, float duration, bool isClockwise = true, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.loop)
        {
            return ZennoVik.Utilities.Tween.CircleMove(this, radiusX, radiusY, duration, isClockwise, loopType);
        }

		public ZennoVik.Tweens.Base ScaleTo(float x, float y, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.ScaleTo(this, x, y, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base ScaleTo(Vector3 vector, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.ScaleTo(this, vector.x, vector.y, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base ScaleToX(float x, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.ScaleToX(this, x, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base ScaleToY(float y, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.ScaleToY(this, y, duration, easeType, loopType);
        }

		/// <summary>
		/// The ratios go to the utility unchanged, with a default easeInOutBack ease.
		/// </summary>
		public ZennoVik.Tweens.Base ScaleBy(float ratioX, float ratioY, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeInOutBack, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.ScaleBy(this, ratioX, ratioY, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base ScaleBy(Vector3 ratio, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeInOutBack, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.ScaleBy(this, ratio.x, ratio.y, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base ScaleByX(float ratio, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.ScaleByX(this, ratio, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base ScaleByY(float ratio, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.ScaleByY(this, ratio, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base RotateToX(float angle, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.RotateToX(this, angle, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base RotateToY(float angle, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.RotateToY(this, angle, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base RotateToZ(float angle, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
            return ZennoVik.Utilities.Tween.RotateToZ(this, angle, duration, easeType, loopType);
        }

		/// <summary>
		/// The target angle is read from the current rotation at call time: rotation.x 30 with
		/// angle 45 tweens to 75.
		/// </summary>
		public ZennoVik.Tweens.Base RotateByX(float angle, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
			return ZennoVik.Utilities.Tween.RotateToX(this, rotation.x + angle, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base RotateByY(float angle, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
			return ZennoVik.Utilities.Tween.RotateToY(this, rotation.y + angle, duration, easeType, loopType);
        }

		public ZennoVik.Tweens.Base RotateByZ(float angle, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
			return ZennoVik.Utilities.Tween.RotateToZ(this, rotation.z + angle, duration, easeType, loopType);
        }

		/// <summary>
		/// Tweens x and y scale to 1. The tween handle is discarded, so callers cannot hold or stop
		/// it through this method.
		/// </summary>
		public void Expand(float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutBack, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
			ScaleTo(1.0f, 1.0f, duration, easeType, loopType);
        }

		/// <summary>
		/// Tweens x and y scale to 0, with an easeInBack default.
		/// </summary>
		public void Shrink(float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeInBack, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
        {
			ScaleTo(0.0f, 0.0f, duration, easeType, loopType);
        }

		// The idle pump of buttons: a quarter second out, a quarter second back, looping.
		public void Pump()
		{
			// Also passes a one-second wait ahead of the pulse.
			Pump(0.25f, ZennoVik.Tweens.EaseType.easeOutSine, 0.25f, ZennoVik.Tweens.EaseType.easeInSine, true, 1.0f);
		}

		public void Pump(float durationForward, ZennoVik.Tweens.EaseType easeTypeForward, float durationBack, ZennoVik.Tweens.EaseType easeTypeBack, bool loop = true, float waitBefore = 0.0f, float baseScale = 1.0f)
        {
			// Builds a sequence named "Base:Pump" that waits, grows to 1.1 times baseScale and
			// returns to baseScale. With baseScale 2 the peak is 2.2 and the rest size is 2.0.
			sequence
				.Init("Base:Pump", loop, -1)
                .Wait(waitBefore)
                .ScaleToWithWait(this, baseScale * 1.1f, baseScale * 1.1f, durationForward, easeTypeForward, ZennoVik.Tweens.LoopType.none)
                .ScaleToWithWait(this, baseScale * 1.0f, baseScale * 1.0f, durationBack, easeTypeBack, ZennoVik.Tweens.LoopType.none)
				.Run();
        }
	}
}
