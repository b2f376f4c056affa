/*
 * Passes pointer and drag events through a UI object to the objects under the pointer. Each
 * handler calls Doing with its own event flag. Doing checks the flag against the mask, raycasts at
 * the pointer, calls the matching handler interface on the MonoBehaviours of each hit object other
 * than its own, and reports each call through the optional callback. The isPenetrated field marks
 * an instance that is forwarding, so a Penetratable reached by a forwarded event skips objects
 * that are already forwarding.
 */
using System;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ZennoVik.Behaviours
{
	public class Penetratable : Base, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public enum PenetrateFlags
		{
			/// <summary>
			/// Each flag owns one hex digit, so ALL (0x11111111) equals all eight flags combined,
			/// and a mask such as PointerDown | PointerUp is 0x00001100.
			/// </summary>
			ALL = 0x11111111,
			/// <summary>
			/// Penetrate OnPointerEnter event.
			/// </summary>
			PointerEnter = 0x00000001,
			/// <summary>
			/// Penetrate OnPointerExit event.
			/// </summary>
			PointerExit = 0x00000010,
			/// <summary>
			/// Penetrate OnPointerDown event.
			/// </summary>
			PointerDown = 0x00000100,
			/// <summary>
			/// Penetrate OnPointerUp event.
			/// </summary>
			PointerUp = 0x00001000,
			/// <summary>
			/// Penetrate OnPointerClick event.
			/// </summary>
			PointerClick = 0x00010000,
			/// <summary>
			/// Penetrate OnBeginDrag event.
			/// </summary>
			BeginDrag = 0x00100000,
			/// <summary>
			/// Penetrate OnDrag event.
			/// </summary>
			Drag = 0x01000000,
			/// <summary>
			/// Penetrate OnEndDrag event.
			/// </summary>
			EndDrag = 0x10000000
		}
		PenetrateFlags flag;

		public delegate void OnPenetrate(Component target, PointerEventData eventData, PenetrateFlags penetratedFlag);
		OnPenetrate onPenetrate;

		bool isPenetrated = false;
		/// <summary>
		/// When true, forwarding stops after the first hit object that had at least one component
		/// not skipped, whether or not that component handled the event.
		/// </summary>
		bool isFirstHitOnly = true;

		#region Methods

		/// <summary>
		/// Add Penetratable component to specified assembly.
		/// </summary>
		/// <param name="assembly">Specified assembly.</param>
		/// <param name="flag">Penetrate flag.</param>
		/// <param name="onPenetrate">OnPenetrate callback.</param>
		public static Penetratable AddComponentTo(Assemblies.Core.Base assembly, PenetrateFlags flag= PenetrateFlags.ALL, OnPenetrate onPenetrate = null, bool isFirstHitOnly = true)
		{
			var penetratable = assembly.gameObject.AddComponent<Penetratable>();
			penetratable.assembly = assembly;
			penetratable.flag = flag;
			penetratable.onPenetrate = onPenetrate;
			penetratable.isFirstHitOnly = isFirstHitOnly;
			return penetratable;
		}

		private void Doing(PointerEventData eventData, PenetrateFlags penetratedFlag)
		{
			if( false == this._isActive )
			{
				return;
			}

			// Events already marked used are not forwarded, and neither are events whose flag is
			// not in the mask. With a mask of PointerClick only, a PointerDown call returns here.
			if(eventData.used || (flag & penetratedFlag) != penetratedFlag )
				return;

			var results = new List<RaycastResult>();
			// Collects every raycast hit under the pointer, including this object when it is hit;
			// the loop below skips this object.
			EventSystem.current.RaycastAll(eventData, results);

			bool isTryGetTarget = false;
			// A call that arrives while this instance is already forwarding does nothing, so
			// forwarding cannot re-enter itself.
			if(false == isPenetrated && 0 < results.Count)
			{
				isPenetrated = true;
				foreach(var result in results)
				{
					if (result.gameObject != gameObject)
					{

						// Reached at the next hit object after one where a component was tried, so
						// with isFirstHitOnly only the first such object receives the event.
						if(isTryGetTarget && isFirstHitOnly)
						{
							break;
						}

						foreach (MonoBehaviour penetratableComponent in result.gameObject.GetComponents<MonoBehaviour>())
						{
							// Components on an object whose Penetratable is in the middle of
							// forwarding are skipped, which keeps a forwarded event from being
							// handed back to its sender.
							if (penetratableComponent.gameObject.HasComponent<Penetratable>() &&
							    penetratableComponent.gameObject.GetComponent<Penetratable>().isPenetrated)
							{
								continue;
							}

							// Set before the interface check, so a hit object counts as tried even
							// when none of its components implements the handler for this event.
							isTryGetTarget = true;
							switch (penetratedFlag)
							{
								case PenetrateFlags.PointerEnter:
									// Each case looks the interface up by its full name, calls the
									// handler on that component, and then reports the call to
									// onPenetrate with the same flag.
									if (penetratableComponent.GetType().GetInterface("UnityEngine.EventSystems.IPointerEnterHandler") != null)
									{
										(penetratableComponent as IPointerEnterHandler).OnPointerEnter( eventData );
										if( null != onPenetrate)
										{
											onPenetrate( penetratableComponent, eventData, PenetrateFlags.PointerEnter);
										}
									}
									break;
								case PenetrateFlags.PointerExit:
									if (penetratableComponent.GetType().GetInterface("UnityEngine.EventSystems.IPointerExitHandler") != null)
									{
										(penetratableComponent as IPointerExitHandler).OnPointerExit( eventData );
										if( null != onPenetrate)
										{
											onPenetrate( penetratableComponent, eventData, PenetrateFlags.PointerExit);
										}
									}
									break;
								case PenetrateFlags.PointerDown:
									if (penetratableComponent.GetType().GetInterface("UnityEngine.EventSystems.IPointerDownHandler") != null)
									{
										(penetratableComponent as IPointerDownHandler).OnPointerDown( eventData );
										if( null != onPenetrate)
										{
											onPenetrate( penetratableComponent, eventData, PenetrateFlags.PointerDown);
										}
									}
									break;
								case PenetrateFlags.PointerUp:
									if (penetratableComponent.GetType().GetInterface("UnityEngine.EventSystems.IPointerUpHandler") != null)
									{
										(penetratableComponent as IPointerUpHandler).OnPointerUp( eventData );
										if( null != onPenetrate)
										{
											onPenetrate( penetratableComponent, eventData, PenetrateFlags.PointerUp);
										}
									}
									break;
								case PenetrateFlags.PointerClick:
									if (penetratableComponent.GetType().GetInterface("UnityEngine.EventSystems.IPointerClickHandler") != null)
									{
										(penetratableComponent as IPointerClickHandler).OnPointerClick( eventData );
										if( null != onPenetrate)
										{
											onPenetrate( penetratableComponent, eventData, PenetrateFlags.PointerClick);
										}
									}
									break;
								case PenetrateFlags.BeginDrag:
									if (penetratableComponent.GetType().GetInterface("UnityEngine.EventSystems.IBeginDragHandler") != null)
									{
										(penetratableComponent as IBeginDragHandler).OnBeginDrag( eventData );
										if( null != onPenetrate)
										{
											onPenetrate( penetratableComponent, eventData, PenetrateFlags.BeginDrag);
										}
									}
									break;
								case PenetrateFlags.Drag:
									if (penetratableComponent.GetType().GetInterface("UnityEngine.EventSystems.IDragHandler") != null)
									{
										(penetratableComponent as IDragHandler).OnDrag( eventData );
										if( null != onPenetrate)
										{
											onPenetrate( penetratableComponent, eventData, PenetrateFlags.Drag);
										}
									}
									break;
								case PenetrateFlags.EndDrag:
									if (penetratableComponent.GetType().GetInterface("UnityEngine.EventSystems.IEndDragHandler") != null)
									{
										(penetratableComponent as IEndDragHandler).OnEndDrag( eventData );
										if( null != onPenetrate)
										{
											onPenetrate( penetratableComponent, eventData, PenetrateFlags.EndDrag);
										}
									}
									break;
							}
						}



					}
				}
			}
			// Cleared once forwarding ends so the next event can forward again.
			isPenetrated = false;
		}
		#endregion

		#region PointerHandler

		/// <summary>
		/// Pointer handler.
		/// </summary>
		public void OnPointerEnter(PointerEventData eventData)
		{
			// Every handler routes through Doing with its own flag. The flag both selects the
			// interface to call and is checked against the mask.
			Doing(eventData, PenetrateFlags.PointerEnter);
		}

		/// <summary>
		/// Pointer handler.
		/// </summary>
		public void OnPointerExit(PointerEventData eventData)
		{
			Doing(eventData, PenetrateFlags.PointerExit);
		}

		/// <summary>
		/// Pointer handler.
		/// </summary>
		public void OnPointerDown(PointerEventData eventData)
		{
			Doing(eventData, PenetrateFlags.PointerDown);
		}


		/// <summary>
		/// Pointer handler.
		/// </summary>
		public void OnPointerUp(PointerEventData eventData)
		{
			Doing(eventData, PenetrateFlags.PointerUp);
		}


		/// <summary>
		/// Pointer handler.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			Doing(eventData, PenetrateFlags.PointerClick);
		}


		/// <summary>
		/// Drag handler.
		/// </summary>
		public void OnBeginDrag(PointerEventData eventData)
		{
			Doing(eventData, PenetrateFlags.BeginDrag);
		}


		/// <summary>
		/// Drag handler.
		/// </summary>
		public void OnDrag(PointerEventData eventData)
		{
			Doing(eventData, PenetrateFlags.Drag);
		}


		/// <summary>
		/// Drag handler.
		/// </summary>
		public void OnEndDrag(PointerEventData eventData)
		{
			Doing(eventData, PenetrateFlags.EndDrag);
		}

        #endregion
    }
}
