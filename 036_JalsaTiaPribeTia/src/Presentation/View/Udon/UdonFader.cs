/*
 * Shows or hides a boundary image for the one UdonSize set in the Inspector. A start event
 * carrying that size makes it transparent, and an end event carrying it makes it opaque white.
 * Events for other sizes are filtered out.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.PribeTia.Presentation.View.Udon {

	/// <summary>
	/// うどん_派生境界線_制御
	/// </summary>
	[RequireComponent(typeof(Image))]
	public class UdonFader : UIBehaviour, IView {

		// Properties.

		[SerializeField]
		private UdonSize udonSize;

		private UdonSize UdonSize => udonSize;

		// Protected methods.

		protected override void Start() {
			base.Start();

			// 注文するうどんの派生が一致した時、境界線を非表示.
			this.GetPresenter()
				.OnPushOrderUdonGetStartAsObservable()
				.Where(a => a == UdonSize)
				.Subscribe(_ => {
					// Alpha 0 hides the image without disabling it; RequireComponent guarantees
					// the Image exists.
					GetComponent<Image>().color = new Color(1, 1, 1, 0);
				})
				.AddTo(this);

			// 注文するうどんの派生が一致した時、境界線を表示.
			this.GetPresenter()
				.OnPushOrderUdonGetEndAsObservable()
				.Where(a => a == UdonSize)
				.Subscribe(_ => {
					GetComponent<Image>().color = Color.white;
				})
				.AddTo(this);
		}

	}

}
