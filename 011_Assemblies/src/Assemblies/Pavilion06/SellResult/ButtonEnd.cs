/*
 * A result-screen button that leaves for the title screen after a short press animation.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.SellResult
{
	public class ButtonEnd : Image, IAssemblySprite
	{
		public ButtonEnd ()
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

			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
		}



		void OnPointerDown (PointerEventData eventData)
		{
			// The advert and every end button are disabled first, so no second tap can start
			// another switch during the animation.
			Container.instance.DeactivateAdvertise ();
			Container.instance.DeactivateEndButtons ();
		 
			// Plays a sound and a 1.25x pulse of 0.25 s each way, so the title switch comes about
			// 0.5 s after the tap; inputs are not re-enabled here.
			sequence
				.InitOrLoad ("Tap")
				.PlaySE ("Pavilion06/Common/SE_button_01")
				.ScaleToWithWait (this, Vector3.one * 1.25f, 0.25f, EaseType.linear)
				.ScaleToWithWait (this, Vector3.one, 0.25f, EaseType.linear)
				.Add (() => Container.instance.ToggleTitle())
				.Run ();
		}
	}
}
