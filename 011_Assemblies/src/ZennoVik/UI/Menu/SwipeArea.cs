using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Libraries;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace ZennoVik.UI.Menu
{
	/// <summary>
	/// Swipe area.
	/// </summary>
	public class SwipeArea : Rect
	{
		Vector2 startPos;

		public SwipeArea ()
		{
		}

		/// <summary>
		/// Prepare this instance.
		/// </summary>
		public override void Prepare ()
		{
			base.Prepare ();
			onPrepareDelegateList.Add (() => {
				return(true);
			});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			AddEventHandler (EventTriggerType.PointerDown, DidFingerDown);
			AddEventHandler (EventTriggerType.PointerUp, DidFingerUp);
		}


		/// <summary>
		/// Raises the did finger down event.
		/// </summary>
		/// <param name="e">Event data.</param>
		public void DidFingerDown(PointerEventData e)
		{
			startPos = e.position;
		}
			
		/// <summary>
		/// Raises the did finger up event.
		/// </summary>
		/// <param name="e">Event data.</param>
		public void DidFingerUp(PointerEventData e)
		{
			// Only horizontal travel counts, and vertical movement is ignored.
			float flickValue = e.position.x - startPos.x;

			// Flicks shorter than 30 pixels are treated as taps and do nothing.
			if (System.Math.Abs (flickValue) < 30) {
				return;
			}

			if (flickValue > 0) {
				//右にフリックしたら左に移動する
				ResourceLoader.instance.PlaySE("ZennoVikMenu/SE_button_move");
				Container.instance.Move(Container.MoveDirection.Left);
			}else{
				//左にフリックしたら右に移動する
				ResourceLoader.instance.PlaySE("ZennoVikMenu/SE_button_move");
				Container.instance.Move(Container.MoveDirection.Right);
			}
		}
	}

}
