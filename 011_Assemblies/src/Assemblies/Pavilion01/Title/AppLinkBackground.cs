/*
 * Panel that hosts an app-link ad and hides itself by moving itself and the ad off-screen rather
 * than destroying them. Perform starts a waitingLoad sequence, then creates the ad and the close
 * button. That sequence hides the spinner once loading ends and parks both off-screen on failure.
 * The title AppLink calls Show, and the close button calls Hide.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.UI.CommonLinks;
using ZennoVik.Utilities;
using System.Collections;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Title
{
	public class AppLinkBackground : Image, IAssemblySprite
	{
		private ZennoVik.UI.CommonLinks.AppLink appLink;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// The sequence starts before appLink is assigned below, so its condition tests for
			// null as well as for the loading state.
			sequence.InitOrLoad("waitingLoad", false, -1)
				.WaitForResult(
					delegate ()
					{
						return
							appLink != null
						&& appLink.loadState != AppLink.LoadState.Loadind;
					}
				)
				.Add(
					delegate ()
					{
						Container.instance.spinner.Hide();
						if (appLink.loadState == AppLink.LoadState.Failure)
						{
							// Position (5000, 5000) with zero scale is how this panel hides
							// itself; Show restores the origin and unit scale.
							appLink.position = UnityEngine.Vector2.one * 5000f;
							appLink.scale = UnityEngine.Vector3.zero;

							position = UnityEngine.Vector2.one * 5000f;
							scale = UnityEngine.Vector3.zero;
						}
					}
				)
				.Run();

			appLink = ZennoVik.Utilities.UI.AppLink(
				Container.instance,
				AppLink.Type.GccTitleAd,
				AppLink.Mode.Banner,
				ZennoVik.Assemblies.Core.Rect.Anchor.MiddleCenter,
				UnityEngine.Vector2.zero,
				new UnityEngine.Vector2(1400f, 1000f),
				140, 140
			);

			AddEventHandler(
				UnityEngine.EventSystems.EventTriggerType.PointerClick,
				delegate (UnityEngine.EventSystems.PointerEventData eventData)
				{
				}
			);

			AddEventHandler(
				UnityEngine.EventSystems.EventTriggerType.PointerDown,
				delegate (UnityEngine.EventSystems.PointerEventData eventData)
				{
				}
			);

			AddEventHandler(
				UnityEngine.EventSystems.EventTriggerType.PointerUp,
				delegate (UnityEngine.EventSystems.PointerEventData eventData)
				{
				}
			);

			Instantiate<AppLinkCloseButton>().parent = this;
		}

		public void Show()
		{
			Container.instance.spinner.Hide();

			appLink.position = UnityEngine.Vector2.zero;
			appLink.scale = UnityEngine.Vector3.one;

			position = UnityEngine.Vector2.zero;
			scale = UnityEngine.Vector3.one;
		}

		public void Hide()
		{
			// Stopping waitingLoad keeps a late load result from running its step after the panel
			// has been hidden.
			if (sequence.Exists("waitingLoad"))
			{
				sequence.Load("waitingLoad", false, -1).StopImmediately();
				sequence.Remove("waitingLoad");
			}

			Container.instance.spinner.Hide();

			appLink.position = UnityEngine.Vector2.one * 5000f;
			appLink.scale = UnityEngine.Vector3.zero;

			position = UnityEngine.Vector2.one * 5000f;
			scale = UnityEngine.Vector3.zero;
		}
	}
}
