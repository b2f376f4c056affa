/*
 * A debug-only label that shows the heart count. In non-debug builds, Awake destroys its
 * GameObject. Otherwise, Start caches the Text component and then subscribes to the presenter's
 * heart-count changes, writing each count as text.
 */
using JalsaTia.Common.Button.Presentation.View;
using System.Diagnostics.CodeAnalysis;
using CAFU.Core.DependencyInjection;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Belterel.Presentation.View.Title
{
	/// <summary>
	/// ハート数を確認する
	/// </summary>
	[SuppressMessage("Java", "S110:Inheritance tree of classes should not be too deep", Justification = "Library is out of control.")]
	public class DebugTextHeart : UIBehaviour, IButtonView
	{
		////////////////////////////////////////////////////////
		//
		//  パラメータ
		//
		////////////////////////////////////////////////////////

		#region パラメータ（非公開用）

		private Text Text { get; set; }

		#endregion


		////////////////////////////////////////////////////////
		//
		//  ライフサイクルメソッド
		//
		////////////////////////////////////////////////////////

		#region ライフサイクルメソッド(MonoBehaviour)

		protected override void Awake()
		{
			base.Awake();

			Activation();
		}

		protected override void Start()
		{
			base.Start();

			// The Text is cached before subscribing, so a value delivered during Subscribe already
			// has a target.
			Initialize();
			StartObservingDebugOnChangeHeartCount();
		}

		#endregion


		////////////////////////////////////////////////////////
		//
		//  非公開メソッド
		//
		////////////////////////////////////////////////////////

		#region 非公開メソッド

		/// <summary>
		/// 有効/無効を設定する
		/// </summary>
		private void Activation()
		{
			// This uses the same build check as the heart button, so the label exists only in
			// debug builds.
			if (!Debug.isDebugBuild)
			{
				Destroy(gameObject);
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{
			Text = GetComponent<Text>();
		}

		private void StartObservingDebugOnChangeHeartCount()
		{
			this
			.GetPresenter()
			.DebugOnChangeHeartCountAsObservable()
			.Subscribe(DebugOnChangeHeartCount)
			.AddTo(this);
		}

		private void DebugOnChangeHeartCount(int count)
		{
			// The count is written with plain ToString, so 12 shows as "12" and -3 as "-3".
			Text.text = count.ToString();
		}

		#endregion
	}
}
