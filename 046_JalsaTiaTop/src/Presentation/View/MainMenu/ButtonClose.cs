/*
 * Close button for the main menu. Pointer downs are throttled to one per second, and each waits
 * for one tap with sound before calling OnTapButtonClose. Escape also closes the menu. Key presses
 * are ignored until the Image is a raycast target and while an additive scene is loaded, and only
 * the first qualifying press is used.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Top.Presentation.View.MainMenu;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Top.Presentation.View.MainMenu
{
    public class ButtonClose : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            // ThrottleFirst keeps the first press and drops others within one second, e.g. presses
            // at 0.0 s, 0.4 s and 1.2 s let 0.0 and 1.2 through.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonClose());

            // KeyDown処理
            this.OnKeyDownAsObservable(UnityEngine.KeyCode.Escape)
                .SkipWhile(x => !GetComponent<Image>().raycastTarget)
                .Where(_ => !this.GetPresenter().LoadedAdditiveScene())
                .First()
                .SelectMany(_ => this.TapAsObservable(withSound: true))
                .Subscribe(_ => this.GetPresenter().OnTapButtonClose())
                .AddTo(this);
        }
    }
}
