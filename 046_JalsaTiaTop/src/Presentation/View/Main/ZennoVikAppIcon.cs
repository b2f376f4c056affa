/*
 * Shows one app icon from an injected model, placing it by the model's index and sending its taps
 * to the presenter with the zennovik_apps label.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Top.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class ZennoVikAppIcon : UIBehaviour, IButtonView, IInjectableView<IAppModel>
    {
        //==================================
        // Class method
        //==================================

        public void Inject(IAppModel model)
        {
            this.RegisterEventActivationHandler();

            this.GetComponent<Image>().sprite = model.Sprite;
            this.GetComponent<Animator>().SetTrigger("Show");

            this.gameObject.GetComponent<RectTransform>().anchoredPosition = AppModel.GetPosition(model.Index);

            // Each click waits for the first emission of TapAsObservable before calling the
            // presenter, so one click gives at most one report.
            this.OnPointerClickAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => { this.GetPresenter().OnTapZennoVikAppIcon(model, "zennovik_apps"); });
        }
    }
}
