/*
 * A top-screen button that slides to x = 0 over half a second once the base Perform ends, and only
 * then starts taking presses. Each press clears eventReceivable, which a 0.5-second "Delay"
 * sequence sets back to true. The press also opens a localized support dialog whose positive
 * button opens a mailto link built from the localized address, subject and body.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.UI.CommonLinks;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.Top
{
	public class ButtonSupport : Image, IAssemblySprite
	{
		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			// The delegate has no precondition and returns true unconditionally.
			onPrepareDelegateList.Add(() => true);
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			MoveToX(0f, 0.5f);
			
			// The handler is registered only after the slide has been started, not during Prepare.
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		#endregion

		private void OnPointerDown(PointerEventData eventData)
		{
			eventReceivable = false;
			
			// The same "Delay" key is loaded on every press, so each tap runs this half-second
			// countdown again.
			sequence.InitOrLoad("Delay").Wait(0.5f).Add(() => {
				eventReceivable = true;
			}).Run();

			ZennoVik.Utilities.UI.ShowDialog(
				textMessage: I18N.GetString("Dialog.Support.Message"),
				textTitle:   I18N.GetString("Dialog.Support.Title"),
				textButtonPositive: I18N.GetString("Dialog.Support.ButtonPositive"),
				onSingleTapButtonPositive: () => {
					ZennoVik.Utilities.UI.ChildLock(() => {
						// The three localized strings fill {0}, {1} and {2} in order, giving
						// "mailto:address?subject=…&body=…".
						ZennoVik.Utilities.Application.OpenURL("mailto:{0}?subject={1}&body={2}".Sprintf(
							I18N.GetString("Support.Mail.Address.Android"),
							I18N.GetString("Support.Mail.Subject.Android"),
							I18N.GetString("Support.Mail.Body")
						));
					});
					return true;
				}
			);
		}
	}
}
