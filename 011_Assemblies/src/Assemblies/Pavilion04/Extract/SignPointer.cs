/*
 * Shows a pulsing tap hint at a spot chosen by the current process, and advances the process when
 * it is pressed. Activate and Deactivate toggle eventReceivable around the pointer-down handler
 * that Perform registers.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.Extract
{
	public class SignPointer : Image, IAssemblySprite
	{
		#region Public fields & properties
		#endregion

		#region Private fields & properties
		#endregion

		#region MonoBehaviour functions
		#endregion

		#region Public functions

		/// <summary>
		/// オブジェクトの生成前の準備処理です。
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		#region IAssemblySprite

		/// <summary>
		/// オブジェクトの生成処理です。
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// The handler is added only after the base Perform completes.
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		#endregion

		#region SignPointer

		public void Activate()
		{
			eventReceivable = true;
		}

		public void Deactivate()
		{
			eventReceivable = false;
		}

		public void Show()
		{
			// Unlisted processes keep whatever position was set last. For example, a Show during
			// an unlisted process reuses the DisinfectTooth spot (0, -220) if that was the
			// previous one.
			switch(Container.instance.currentProcess)
			{
				case Container.Process.AnesthesiaFirst:
					position = new Vector2(-350, -450);
					break;
				case Container.Process.AnesthesiaSecond:
					position = new Vector2(350, -450);
					break;
				case Container.Process.DisinfectTooth:
					position = new Vector2(0, -220);
					break;
			}
			// Each run resets the scale to 0.8 and the alpha to 1. It then scales the sprite to
			// 1.2 over 1 s, fades it out over 1 s, and waits 1.5 s.
			sequence.InitOrLoad("ShowPointerSign", true).Add(() =>
			{
				scale = new Vector3(0.8f, 0.8f, 1f);
				alpha = 1f;
			}).ScaleTo(this, new Vector3(1.2f, 1.2f, 1f), 1.0f, EaseType.easeInOutSine)
				.FadeOut(this, 1.0f, EaseType.easeInOutSine)
				.Wait(1.5f).Run();
		}

		public void Hide()
		{
			if(sequence.Exists("ShowPointerSign"))
			{
				sequence.Load("ShowPointerSign").StopImmediately();
				alpha = 0;
			}
		}

		/// <summary>
		/// Any press on the pointer advances the shared process, with no check of which process is
		/// current.
		/// </summary>
		private void OnPointerDown(PointerEventData eventData)
		{
			Container.instance.NextProcess();
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
