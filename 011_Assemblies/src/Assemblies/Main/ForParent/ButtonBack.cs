/*
 * Back button of the parent screen. On press it disables input, plays a button sound and runs a
 * shrink-then-elastic-grow animation. It then asks the parent screen's Container to hide.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.ForParent
{
	public class ButtonBack : Image, IAssemblySprite
	{
		public ButtonBack()
		{
		}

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
			yield return base.StartCoroutine(base.Perform());
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
		{
			// Input is not re-enabled in this method; the press ends by hiding the whole screen.
			eventReceivable = false;
			ResourceLoader.instance.PlaySE("Main/Top/SE_button_for_parent", true, 0f, -1f);
			this.sequence.InitOrLoad("PointerDownBackButton", false, -1).Add(delegate
			{
				scale = new Vector3(0.8f, 0.8f, 0.8f);
			}).ScaleToWithWait(this, Vector3.one, 1f, ZennoVik.Tweens.EaseType.easeOutElastic, ZennoVik.Tweens.LoopType.none).Add(delegate
			{
				// Container.instance is the static that Container.Awake sets.
				Container.instance.Hide();
			}).Run();
		}
	}
}
