/*
 * Keeps two window strips covering the screen while the timer runs up to FinishTime. On each tick
 * it finds the world y of the bottom of the camera's view, and any strip whose parts transform has
 * dropped below it moves up by half the height its parts had at Start.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class ScrollWindow : UIBehaviour, IView {
		[SerializeField] private RectTransform window1Rect;
		[SerializeField] private RectTransform window2Rect;
		[SerializeField] private RectTransform window1Parts;
		[SerializeField] private RectTransform window2Parts;

		protected override void Start() {
			var window1Height = this.window1Parts.sizeDelta.y;
			var window2Height = this.window2Parts.sizeDelta.y;

			this.GetPresenter<ITimerPresenter>().OnChangeTimerAsObservable().Where(time => time <= this.GetPresenter().FinishTime).Subscribe(time => {
				// Viewport (0, 0) is the bottom-left corner of the main camera's view.
				Vector2 p = Camera.main.ViewportToWorldPoint(Vector2.zero);
				var p1 = window1Parts.position.y;
				if (p1 < p.y){
					var pos = window1Rect.localPosition;
					pos.y += window1Height / 2;
					window1Rect.localPosition = pos;
				}
				var p2 = window2Parts.position.y;
				if (p2 < p.y){
					var pos = window2Rect.localPosition;
					pos.y += window2Height / 2;
					window2Rect.localPosition = pos;
				}
			}).AddTo(this);
		}
	}
}
