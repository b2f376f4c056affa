/*
 * Shows the current points in a Text, formatted by Format.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.BloodVessel
{
	/// <summary>
	/// ポイントビュー
	/// </summary>
	public class Point : UIBehaviour, IView
	{
		/// <summary>
		/// テキスト
		/// </summary>
		public Text Text;

		/// <summary>
		/// フォーマット
		/// </summary>
		public string Format = "{0}";

		protected override void Start()
		{
			base.Start();
			// Each emitted point value rewrites the text; for example, Format "{0} pt" with 3
			// gives "3 pt". AddTo ties the subscription to this component's lifetime.
			this.GetPresenter<IPointPresenter>().GetPointAsObservable()
				.Subscribe(it => this.Text.text = string.Format(this.Format, it))
				.AddTo(this);
		}
	}
}
