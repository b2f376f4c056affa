/*
 * Title-screen banner button that pulses and opens an app-link panel. Perform starts the Pump
 * sequence, which waits 1 s, scales to 2.4 over 0.3 s, returns to 2 over 0.3 s and waits 1 s. Open
 * creates the AppLinkBackground on first use and afterwards only shows it again.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.UI.CommonLinks;
using ZennoVik.Utilities;
using System.Collections;

namespace Assemblies.Pavilion01.Title
{
	public class AppLink : ZennoVik.UI.CommonLinks.AppLink
	{
		private AppLinkBackground appLinkDetail;

		public override void Prepare()
		{
			type = Type.GccTitleAdShowButton;
			mode = Mode.Banner;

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

			sequence.InitOrLoad("Pump", true, -1)
				.Wait(1f)
				.ScaleToWithWait(this, UnityEngine.Vector3.one * 2.4f, 0.3f, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.none)
				.ScaleToWithWait(this, UnityEngine.Vector3.one * 2f, 0.3f, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.none)
				.Wait(1f)
				.Run();
		}

		public override void Open()
		{
			// A pending Delay from an earlier tap is stopped and removed so its re-enable step
			// cannot fire early; after each open, events stay blocked for 0.5 s.
			if (sequence.Exists("Delay"))
            {
				sequence.Load("Delay", false, -1).StopImmediately();
				sequence.Remove("Delay");
            }

			eventReceivable = false;

			Container.instance.spinner.Show();

			if (appLinkDetail == null)
			{
				appLinkDetail = Container.instance.Instantiate<AppLinkBackground>();
			}
			else
            {
				appLinkDetail.Show();
			}

			sequence.InitOrLoad("Delay", false, -1)
				.Wait(0.5f)
				.Add(
					delegate ()
					{
						eventReceivable = true;
					}
				)
				.Run();
		}
	}
}
