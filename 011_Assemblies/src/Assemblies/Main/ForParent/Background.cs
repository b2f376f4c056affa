/*
 * Full-screen backdrop of the parent screen. At prepare time it takes its size from the root's
 * screen dimension. Once its base Perform has finished it spawns a star image, then runs an "Init"
 * sequence that spawns the text, back button and agreement button. Container slides it in and out
 * through Show and Hide.
 */
using System.Collections;
using Assemblies.Main.Common;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Models;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.ForParent
{
	public class Background : Image, IAssemblySprite
	{
		public Background()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			// The size is read from Root while preparing, so the backdrop matches the current
			// screen rather than a fixed value.
			onPrepareDelegateList.Add(delegate
			{
				size = Root.instance.screenDimension;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			// The base Perform runs to completion before any handlers or children are added.
			yield return base.StartCoroutine(base.Perform());
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, delegate(UnityEngine.EventSystems.PointerEventData eventData)
			{
			});
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerUp, delegate(UnityEngine.EventSystems.PointerEventData eventData)
			{
			});
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerClick, delegate(UnityEngine.EventSystems.PointerEventData eventData)
			{
			});
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.Drag, delegate(UnityEngine.EventSystems.PointerEventData eventData)
			{
			});
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.BeginDrag, delegate(UnityEngine.EventSystems.PointerEventData eventData)
			{
			});
			AddEventHandler(UnityEngine.EventSystems.EventTriggerType.EndDrag, delegate(UnityEngine.EventSystems.PointerEventData eventData)
			{
			});
			// The star is created directly, ahead of the sequence, so it exists before the other
			// children.
			this.Instantiate<BackgroundStar>();
			this.sequence.InitOrLoad("Init", false, -1).Add(delegate
			{
				this.Instantiate<TextContents>();
				this.Instantiate<ButtonBack>();
				this.Instantiate<ButtonAgreement>();
			}).Run();
		}

		public void Show()
		{
			// Slides up to Y 0 over 0.5 seconds with sine easing and no loop.
			this.MoveToY(0f, 0.5f, ZennoVik.Tweens.EaseType.easeInOutSine, ZennoVik.Tweens.LoopType.none);
		}

		public void Hide()
		{
			// Slides down to Y -2000 over 0.5 seconds; Container.Hide waits the same 0.5 seconds
			// before removing the screen.
			this.MoveToY(-2000f, 0.5f, ZennoVik.Tweens.EaseType.easeInOutSine, ZennoVik.Tweens.LoopType.none);
		}
	}
}
