/*
 * Hosts the result screen's app banner and briefly blocks the end buttons whenever the banner is
 * pressed.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using UnityEngine.EventSystems;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.SellResult
{
	public class Advertise : Rect
	{
		public Advertise ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					return true;
				});
		}



		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();

			AddEventHandler (EventTriggerType.PointerDown, (PointerEventData eventData) =>
				{
					// The end buttons are turned off on press and back on 0.5 s later, so they
					// ignore taps for half a second after the banner is pressed.
					Container.instance.DeactivateEndButtons ();

					sequence
						.InitOrLoad ("Delay")
						.Wait (0.5f)
						.Add (() => Container.instance.ActivateEndButtons())
						.Run ();
				});

			// Adds the banner to the result container, anchored at the middle, offset 160 on Y and
			// sized 1120 by 840.
			ZennoVik.Utilities.UI.AppLink (Container.instance, ZennoVik.UI.CommonLinks.AppLink.Type.Evdevia, ZennoVik.UI.CommonLinks.AppLink.Mode.Banner, Rect.Anchor.MiddleCenter, new UnityEngine.Vector2 (0f, 160f), new UnityEngine.Vector2 (1120f, 840f), 1, 1);
		}
	}
}
