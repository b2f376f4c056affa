/*
 * Sends the menu back command in two ways, each logged with its own tap label. One is a tap that
 * follows a pointer down. The other is an Escape key path gated on additive scenes and the image's
 * raycast state.
 */
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Galrodex.Presentation.View.Menu
{
	[RequireComponent(typeof(Image))]
	public class ButtonBack : UIBehaviour, IButtonView
	{
		private Image Image { set; get; }

		protected new void Start()
		{
			base.Start();

			Image = GetComponent<Image>();
			
			this.RegisterEventActivationHandler();
            
			// Each pointer down waits for a single tap, so one press gives at most one back
			// action.
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ => {
				JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Galrodex.Utility.FirebaseAnalytics>.Instance.LogEventTap("menu", "back");
				this.GetPresenter().OnClickButtonBack();
            }).AddTo(this);

            // SkipWhile ignores Escape only until the first press with no additive scene loaded,
            // then stops checking. Take(1) then switches to TapAsObservable, and each tap from it
            // goes back.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => this.GetPresenter().LoadedAdditiveScene())
                .Where(_ => Image.raycastTarget)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ => {
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Galrodex.Utility.FirebaseAnalytics>.Instance.LogEventTap("menu", "back_android");
                    this.GetPresenter().OnClickButtonBack();
                }).AddTo(this);
		}
	}
}
