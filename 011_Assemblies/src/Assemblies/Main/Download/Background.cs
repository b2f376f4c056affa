using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Main.Download
{
	public class Background : Image, IAssemblySprite
	{
		/// <summary>
		/// This check always returns true, so it never blocks Prepare.
		/// </summary>
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		public Background()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(onPrepareDelegate);
		}

		public override IEnumerator Perform()
		{
			// The base image must be built before handlers can be attached to it.
			yield return StartCoroutine(base.Perform());

			//背景に対してタップなどのイベントを先取りさせておく
			AddEventHandler(EventTriggerType.PointerDown, delegate { });
			// These empty handlers take pointer and drag events on the background, so nothing
			// underneath reacts while downloading.
			AddEventHandler(EventTriggerType.PointerUp, delegate { });
			AddEventHandler(EventTriggerType.PointerClick, delegate { });
			AddEventHandler(EventTriggerType.Drag, delegate { });
			AddEventHandler(EventTriggerType.BeginDrag, delegate { });
			AddEventHandler(EventTriggerType.EndDrag, delegate { });
		}
	}
}
