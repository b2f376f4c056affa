/*
 * Scales an assembly with a two-finger pinch. OnBeginDrag records each pointer's world position by
 * pointer id, and OnDrag updates that position. When exactly two pointers are held, OnDrag
 * multiplies the scale by the ratio of the current distance between them to the previous one,
 * clamped to the configured range on the chosen axes. OnEndDrag drops the pointer and clears the
 * previous distance, so the next pinch starts fresh.
 */
using System;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ZennoVik.Behaviours
{
	public class Scaler : Base, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public enum ScaleType
		{
			Vertical,
			Horizontal,
			Both
		}
		
		ScaleType scaleType;
		float delta, prevDelta;
		float minScale, maxScale;
		/// <summary>
		/// World-space positions from the 2D camera, keyed by pointer id; OnEndDrag removes each
		/// entry.
		/// </summary>
		IDictionary<int, Vector2> pointerPositions = new Dictionary<int, Vector2>();

		
		#region Methods

	
		/// <summary>
		/// Add Scaler component to specified assembly.
		/// </summary>
		/// <param name="assembly">Specified assembly.</param>
		public static Scaler AddComponentTo(Assemblies.Core.Base assembly, float minScale = 0.5f, float maxScale = 2.0f, ScaleType scaleType=ScaleType.Both)
		{
			var scaler = assembly.gameObject.AddComponent<Scaler>();
			scaler.assembly = assembly;
			scaler.minScale = minScale;
			scaler.maxScale = maxScale;
			scaler.scaleType = scaleType;
			return scaler;
		}

		#endregion

		#region Drag handler

		/// <summary>
		/// Drag handler.
		/// </summary>
		public void OnBeginDrag(PointerEventData eventData)
		{
			// Registration does not check _isActive, so pointers are tracked even while the
			// component is inactive; only OnDrag is gated.
			if (false == pointerPositions.ContainsKey(eventData.pointerId))
			{
				pointerPositions.Add(eventData.pointerId, Root.currentRoot.camera2D.ScreenToWorldPoint(eventData.position));
			}
		}



		/// <summary>
		/// Drag handler.
		/// </summary>
		public void OnDrag(PointerEventData eventData)
		{
			if( false == this._isActive )
			{
				return;
			}
			pointerPositions[eventData.pointerId] = Root.currentRoot.camera2D.ScreenToWorldPoint(eventData.position);
			
			// With one pointer, or with three or more, nothing scales, but the positions are still
			// updated above.
			if (2 == pointerPositions.Count)
			{
				// pinchはタッチ位置が動いていない前提
				this.delta = 0;
				foreach (int id in this.pointerPositions.Keys)
				{
					if (id != eventData.pointerId)	// このIDは_previous_deltaを計算するのに使う
					{
						this.delta += Vector2.Distance(this.pointerPositions[eventData.pointerId], this.pointerPositions[id]);
					}
				}
				
				// The first move of a pinch only records the distance. For example, a distance of
				// 100 followed by 150 with scale 1 gives 1 * 150 / 100 = 1.5 on every axis before
				// clamping.
				if (prevDelta != 0)
				{
					Vector3 newScale = assembly.scale * this.delta / this.prevDelta;
					// 上限下限チェック
					switch (this.scaleType) 
					{
						case ScaleType.Vertical: // 縦方向に拡大縮小
							if ( newScale.y < this.minScale ) 
							{
								assembly.scale = new Vector3( assembly.scale.x, this.minScale, assembly.scale.z);
							} else if ( newScale.y > this.maxScale) 
							{
								assembly.scale = new Vector3( assembly.scale.x, this.maxScale, assembly.scale.z);
							} else {
								assembly.scale = new Vector3( assembly.scale.x, newScale.y, assembly.scale.z);
							}
							break;
						case ScaleType.Horizontal: // 横方向に拡大縮小
							if ( newScale.x < this.minScale )
							{
								assembly.scale = new Vector3(this.minScale, assembly.scale.y, assembly.scale.z);
							} else if (newScale.x > this.maxScale) {
								assembly.scale = new Vector3(this.maxScale, assembly.scale.y, assembly.scale.z);
							} else {
								assembly.scale = new Vector3(newScale.x, assembly.scale.y, assembly.scale.z);
							}
							break;
						case ScaleType.Both:
							// Both clamps to a uniform scale: if either axis leaves the range, all
							// axes become minScale or maxScale, even when the other axis was
							// inside the range.
							if ( newScale.x < this.minScale || newScale.y < this.minScale)	// 縦横どちらかでも小さくなりすぎた場合
							{
								assembly.scale = Vector3.one * minScale;
							} 
							else if ( newScale.x > this.maxScale || newScale.y > this.maxScale)	// 縦横どちらかでも大きくなりすぎた場合
							{
								assembly.scale = Vector3.one * maxScale;
							} 
							else						    // 上記以外
							{
								assembly.scale = newScale;
							}
							break;
						default:
							break;
					}
				}
				
				// prevDelta is cleared when a pointer is lifted, so a new pinch starts from its own
				// first distance.
				this.prevDelta = delta;
			}
		}



		/// <summary>
		/// Drag handler.
		/// </summary>
		public void OnEndDrag(PointerEventData eventData)
		{
			this.pointerPositions.Remove(eventData.pointerId);
			this.prevDelta = 0;
		}

        #endregion
    }
}
