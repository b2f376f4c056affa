/*
 * Root of the spinner overlay. It holds the reactive settings that its child assemblies subscribe
 * to and publishes itself through a static instance set in Awake. The children read that instance
 * in their prepare delegates. Perform creates the background, spinner and label after the base
 * Perform, then fades the overlay in or out as _shouldShow changes. Show is the only member that
 * changes _shouldShow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

using UniRx;
using Color = UnityEngine.Color;

namespace ZennoVik.UI.Spinner
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public static readonly int DEFAULT_LABEL_FONT_SIZE = 90;
		public static readonly Color DEFAULT_BACKGROUND_COLOR = Color.black;
		public static readonly float DEFAULT_BACKGROUND_ALPHA = 0.75f;

		//--------------------------------------------------------------------------------------------------------------------------
		private static Container _instance = null;
		/// <summary>
		/// Empty text hides the label and keeps the spinner at its unshifted height.
		/// </summary>
		public ReactiveProperty<string> labelText = new ReactiveProperty<string>(string.Empty);
		public ReactiveProperty<int> labelFontSize = new ReactiveProperty<int>(DEFAULT_LABEL_FONT_SIZE);
		public ReactiveProperty<Color> backgroundColor = new ReactiveProperty<Color>(DEFAULT_BACKGROUND_COLOR);
		public ReactiveProperty<float> backgroundAlpha = new ReactiveProperty<float>(DEFAULT_BACKGROUND_ALPHA);
		/// <summary>
		/// Starts false. Because ReactiveProperty emits its current value on subscribe, the
		/// subscription below immediately triggers one FadeOut.
		/// </summary>
		private ReactiveProperty<bool> _shouldShow = new ReactiveProperty<bool>(false);

		//--------------------------------------------------------------------------------------------------------------------------
		public Container() { }

		public static Container instance { get { return _instance; } }
		public override void Awake()
		{
			// Last Awake wins: a second Container replaces the static reference.
			_instance = this;
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{
					return true;
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Instantiate<Background>();
			Instantiate<Spinner>();
			Instantiate<Label>();

			_shouldShow.Subscribe(a =>
				{
					// Both directions use a 0.25 second linear fade.
					if (a) FadeIn(0.25f, EaseType.linear);
					else FadeOut(0.25f, EaseType.linear);
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public void Show()
		{
			// ReactiveProperty notifies only on change, so repeated Show calls do not restart the
			// fade.
			_shouldShow.Value = true;
		}
	}
}
