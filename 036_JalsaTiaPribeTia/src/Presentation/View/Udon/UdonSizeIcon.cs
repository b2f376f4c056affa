/*
 * Plays Animator triggers in response to size events from the presenter, and the Inspector flag
 * isOrder picks one of two behaviours.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;
using UniRx;

namespace JalsaTia.PribeTia.Presentation.View.Udon {

	/// <summary>
	/// 派生サイズ判定アイコン
	/// </summary>
	public class UdonSizeIcon : MonoBehaviour, IView {

		[SerializeField]
		private UdonSize udonSize;

		[SerializeField]
		private bool isOrder;

		private const string TRIGGER_SHOW = "show";
		private const string TRIGGER_SHOW_LOOP = "show_loop";
		private const string TRIGGER_STOP = "stop";

		private UdonSize UdonSize => udonSize;
		private bool IsOrder => isOrder;

		private Animator Animator { get; set; }

		// Private methods.

		private void Start() {
			this.Animator = GetComponent<Animator>();

			// Order icons play "show" once, on the first size push, whatever its size; Take(1)
			// then ends the subscription.
			if (IsOrder) {
				this.GetPresenter()
					.OnPushOrderUdonSizeAsObservable()
					.Take(1)
					.Subscribe(x => {
						this.Animator.SetTrigger(TRIGGER_SHOW);
					})
					.AddTo(this);
			} else {
				// Other icons play "show_loop" on every push matching their own size. They play
				// "stop" on every stop-zoom event, with no size filter.
				this.GetPresenter()
					.OnPushOrderUdonSizeAsObservable()
					.Where(x => {
						return x == UdonSize;
					})
					.Subscribe(x => {
						this.Animator.SetTrigger(TRIGGER_SHOW_LOOP);
					})
					.AddTo(this);

				this.GetPresenter()
					.OnStopZoomIconAsObservable()
					.Subscribe(x => {
						this.Animator.SetTrigger(TRIGGER_STOP);
					})
					.AddTo(this);
			}
		}

	}

}
