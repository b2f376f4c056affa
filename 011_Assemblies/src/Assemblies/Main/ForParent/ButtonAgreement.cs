/*
 * Button that, when pressed, blocks further input. It snaps to 0.8 scale and grows back
 * elastically to full size over one second. It then opens a web page built from a protocol, a
 * domain and a path, and finally accepts input again.
 */
using System.Collections;
using Assemblies.Main.Common;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Models;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.ForParent
{
	public class ButtonAgreement : Image, IAssemblySprite
	{
		public ButtonAgreement()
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
			// The handler is attached only after the base Perform completes.
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
		{
			// Turning input off stops repeat presses during the animation; it is turned back on in
			// the last sequence step.
			eventReceivable = false;
			this.sequence.InitOrLoad("PointerDownBackButton", false, -1).Add(delegate
			{
				scale = new Vector3(0.8f, 0.8f, 0.8f);
			}).ScaleToWithWait(this, Vector3.one, 1f, ZennoVik.Tweens.EaseType.easeOutElastic, ZennoVik.Tweens.LoopType.none).Add(delegate
			{
				ZennoVik.Utilities.UI.ChildLock(delegate
				{
					// The URL is formatted as "{0}://{1}{2}". Protocol and domain come from I18N
					// lookups whose fallback values depend on Debug.isDebugBuild, and the path is
					// the third argument.
					ZennoVik.Utilities.Application.OpenURL("{0}://{1}{2}".Sprintf(I18N.GetString("webpage_protocol", (!Debug.isDebugBuild) ? "https" : "http", false, false), I18N.GetString("webpage_base_domain", (!Debug.isDebugBuild) ? "www.toy-app.example" : "www.stage.toy-app.example", false, false), "/{locale}/app/code0007/agreement/Android"));
				}, null);
				eventReceivable = true;
			}).Run();
		}
	}
}
