/*
 * A single Review dialog button whose behaviour depends on buttonType. Its prepare delegate
 * returns false until buttonType is set. It then places the button with
 * Container.CalculatePositionButton and sizes it and its image to SIZE_BUTTON. Perform wires the
 * pointer handlers and creates a ButtonLabel that points back at this button. A press swaps "_off"
 * for "_on" in the image name, and leaving swaps it back. A click logs an event, calls the
 * matching Container delegate, and then hides the Container or makes it transparent, depending on
 * the result.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.UI.ChildLock;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Review
{
	public class Button : Image, IAssemblySprite
	{
		public enum ButtonType
		{
			Write = 1,

			Lator = 2,

			Never = 3,
		}

		public ButtonType buttonType;

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public Button () { }

		/// <summary>
		/// Execute preparation.
		/// </summary>
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				// The enum defines no member with value 0, so its default means no type has been
				// assigned yet.
				if (default(ButtonType) == buttonType) {
					return(false);
				}

				position = (Vector2)Container.instance.CalculatePositionButton (buttonType);
				size = Container.SIZE_BUTTON;
				imageSize = Container.SIZE_BUTTON;

				return(true);
			});
		}

		/// <summary>
		/// Perform
		/// </summary>
		/// <returns>This is Coroutine</returns>
		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			AddEventHandler (EventTriggerType.PointerEnter, OnPointerEnter);
			AddEventHandler (EventTriggerType.PointerExit, OnPointerExit);
			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
			AddEventHandler (EventTriggerType.PointerClick, OnPointerClick);

			var buttonLabel = this.Instantiate<ButtonLabel> ();
			buttonLabel.button = this;
		}

		private void OnPointerDown (PointerEventData eventData)
		{
			imageName = imageName.Replace ("_off", "_on");
		}

		private void OnPointerEnter (PointerEventData eventData)
		{
		}

		private void OnPointerExit (PointerEventData eventData)
		{
			imageName = imageName.Replace ("_on", "_off");
		}

		private void OnPointerClick (PointerEventData eventData)
		{
			bool hide = false;
			switch (buttonType){
			case ButtonType.Write:
				FlurryManager.logEvent ("Action:Tap:Review:Write");
				if (null != Container.instance.onButtonClickWrite) {
					// The Write delegate runs inside the first ChildLock callback, which hides the
					// Container itself when it returns true; the third callback restores alpha to
					// 1.
					Utilities.UI.ChildLock (() => {
						hide = Container.instance.onButtonClickWrite ();
						if (hide) {
							Root.currentRoot.HideContainer<Container> ();
						}
					}, () => {
					}, () => {
						Container.instance.alpha = 1;
					});
				}
				break;
			case ButtonType.Lator:
				FlurryManager.logEvent ("Action:Tap:Review:Lator");
				if (null != Container.instance.onButtonClickLator) {
					hide = Container.instance.onButtonClickLator ();
				}
				break;
			case ButtonType.Never:
				FlurryManager.logEvent ("Action:Tap:Review:Never");
				if (null != Container.instance.onButtonClickNever) {
					hide = Container.instance.onButtonClickNever ();
				}
				break;
			}

			// A false result, including a missing delegate, keeps the Container but sets its alpha
			// to 0.
			if (hide) {
				Root.currentRoot.HideContainer<Container> ();
			} else {
				Container.instance.alpha = 0;
			}
		}
	}
}
