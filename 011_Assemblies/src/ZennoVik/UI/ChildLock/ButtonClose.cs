/*
 * ButtonClose is the ChildLock close button: once performed, it listens for pointer-down and
 * closes. Closing turns off event reception, logs a ChildLock:Close event, runs the container's
 * onHide callback if set, and asks the current root to hide the ChildLock container.
 */
namespace ZennoVik.UI.ChildLock
{

	using System.Collections;
	using UnityEngine;
	using UnityEngine.EventSystems;

	using Core = ZennoVik.Assemblies.Core;

	public class ButtonClose : Core.Image, Core.IAssemblySprite
	{
		#region - Construction

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			DoClose();
		}

		public void DoClose()
		{
			// Turned off first so that further presses during the hide coroutine start no second
			// close.
			eventReceivable = false;
			FlurryManager.logEvent("ChildLock:Close");
			if (null != Container.instance.onHide)
			{
				Container.instance.onHide();
			}
			Core.Root.currentRoot.HideContainer<Container>();
		}
		#endregion - Construction
		#region - Public Method
		#endregion - Public Method
	}
}
