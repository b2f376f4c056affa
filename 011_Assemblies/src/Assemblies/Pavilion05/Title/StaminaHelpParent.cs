/*
 * Holds the stamina help panel: Perform creates the backdrop and the window and slides the panel
 * to y 0 over 1 s. Hide slides it to y -2000 over 1 s and destroys it at 1.05 s, just after the
 * slide ends.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion05.Title
{
    public class StaminaHelpParent : Rect
	{

		public StaminaHelpParent()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Instantiate<StaminaHelpBackground>();
			Instantiate<StaminaHelpWindow>();
			MoveToY(0f, 1f, EaseType.easeOutBack, LoopType.none);
		}

		public void Hide()
		{
			MoveToY(-2000f, 1f, EaseType.easeInBack, LoopType.none);
			Destroy(gameObject, 1.05f);
		}
	}
}
