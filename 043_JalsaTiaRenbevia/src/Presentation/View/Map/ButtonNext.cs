/*
 * A map-screen button that moves to the next scene once tapped. It ties its event handling to the
 * GameObject's active state and blocks input for a while with Wait. Take(1) means only the first
 * pointer-down is followed through to a tap, so repeated presses cannot request the transition
 * twice.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Presentation.Presenter;


using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UniRx;
using UnityModule;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.Map
{
	public class ButtonNext : UIBehaviour, IButtonView
	{
		/// <summary>
		/// 開始処理
		/// </summary>
		protected override void Start()
		{
			base.Start();

			// ゲームオブジェクトのアクティブ、非アクティブと連動してボタンのイベントシステムをON/OFF切り替えを行う
			this.RegisterEventActivationHandler(true);

			// しばらく押下できなくする
			this.Wait();

			// ボタンタップ時の処理
			this.OnPointerDownAsObservable()
				.Take(1)
				.SelectMany(_ => this.TapAsObservable(true, true))
				.Subscribe(_ =>
				{
					this.GetPresenter().TransitionToNextScene();
				})
				.AddTo(this);
		}
	}
}
