using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Title
{
	public class AppLinkCloseButton : Image, IAssemblySprite
	{
		public AppLinkBackground parent;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
					if (parent == null)
					{
						return false;
					}
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			AddEventHandler(
				EventTriggerType.PointerDown,
				delegate (PointerEventData eventData)
				{
					// Input is blocked until the bounce ends, so one press hides the ad only once.
					eventReceivable = false;

					sequence.InitOrLoad("hide", false, -1)
						.Add(
							delegate ()
							{
								// The button shrinks to 0.8x, then springs back to 1x over 1 s
								// before the ad closes.
								scale = UnityEngine.Vector3.one * 0.8f;
							}
						)
						.ScaleToWithWait(
							this,
							UnityEngine.Vector3.one,
							1f,
							ZennoVik.Tweens.EaseType.easeOutElastic,
							ZennoVik.Tweens.LoopType.none
						)
						.Add(
							delegate ()
							{
								eventReceivable = true;
								parent.Hide();
							}
						)
						.Run();
				}
			);
		}
	}
}
