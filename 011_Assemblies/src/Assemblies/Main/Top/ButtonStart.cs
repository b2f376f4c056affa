/*
 * A title-screen image that, once performed, answers a press by asking the Top container to show
 * the menu.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.Top
{
	/// <summary>
	/// Title screen button that opens the menu.
	/// </summary>
	public class ButtonStart : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();
			// Adds a step with no condition of its own, since it always returns true.
			onPrepareDelegateList.Add(() => true);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// Fires on pointer-down and reads Container.instance at that moment.
			AddEventHandler(EventTriggerType.PointerDown, _ => Container.instance.ShowMenu());
		}
	}
}
