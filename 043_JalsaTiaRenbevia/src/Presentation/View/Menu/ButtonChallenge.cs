/*
 * The challenge button on the menu. Only the first pointer-down followed by a tap counts. That tap
 * plays a sound and notifies the presenter. Each challenge-click emission from the presenter then
 * leads to the transport-gas challenge after a two-second delay. When the presenter reports the
 * mining-gas button was pressed, this button calls Shown. Every subscription is disposed with this
 * object.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Presentation.Presenter;


using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UniRx;
using UnityModule;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.Menu
{
	public class ButtonChallenge : UIBehaviour, IButtonView
	{
		[SerializeField]
		private AudioSource audioSource;
		AudioSource AudioSource { get { return audioSource; } }

		/// <summary>
		/// Seconds between the challenge click and the scene transition, giving the click sound
		/// time to play.
		/// </summary>
		const float DELAY_SECONDS_ACTIVATE_BUTTON = 2.0f;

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
				.First()
				.SelectMany(_ => this.TapAsObservable(true, true))
				.Subscribe(_ =>
				{
					// The sound starts before the presenter is notified, so it is already playing
					// during the delay below.
					audioSource.Play();
					this.GetPresenter().OnClickButtonChallenge();
				})
				.AddTo(this);

			// しばらく待つ
			this.GetPresenter().OnClickButtonChallengeAsObservable()
				.Delay(TimeSpan.FromSeconds(DELAY_SECONDS_ACTIVATE_BUTTON))
				.Subscribe(_ =>
				{
					// Triggered from the presenter's stream rather than the tap directly, so any
					// source of that event leads to this transition.
					this.GetPresenter().TransitionToTransportGasChallenge();
				})
				.AddTo(this);

			// 採掘するガスボタンが押下された
			this.GetPresenter().OnClickButtonMiningGasAsObservable()
				.Subscribe(_ =>
				{
					// 押せないようにする
					this.Shown();
				})
				.AddTo(this);
		}
	}
}
