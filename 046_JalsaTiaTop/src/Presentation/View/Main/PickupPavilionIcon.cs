/*
 * Icon for a single pickup pavilion, set up entirely in Inject, so nothing happens until a model
 * is supplied. Inject registers for event activation and binds the Image to the model's small
 * sprite stream, skipping null sprites. That subscription is disposed with this object. It plays
 * Show, places the icon at the slot for the model's index, and on tap logs analytics with the
 * project name before notifying the presenter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Top.Presentation.View.Main;
using JalsaTia.Top.Domain.Model;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Top.Utility;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class PickupPavilionIcon : UIBehaviour, IButtonView, IInjectableView<IPavilionBannerModel>
    {
        static readonly int Show = Animator.StringToHash("Show");

        public void Inject(IPavilionBannerModel model)
        {
            // ActivateEventで再生制御する為、明示的にActionを登録しておく必要がある
            this.RegisterEventActivationHandler(true);

            // Set Icon
            model.SmallSpriteModel.SpriteObservable.Where(x => x != null).Subscribe(x => GetComponent<Image>().sprite = x).AddTo(this);

            // Animation
            GetComponent<Animator>().SetTrigger(Show);
            // Placement comes from the model's index through AppModel.GetPosition rather than from
            // any layout group.
            gameObject.GetComponent<RectTransform>().anchoredPosition = AppModel.GetPosition(model.Index);

            // Tap
            this.OnPointerClickAsObservable()
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    // The event is logged before the presenter call, with the project name as its
                    // label.
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("main", "pavilion_pickup_icon", model.ProjectName.ToString());
                    this.GetPresenter().OnTapPavilionBanner(model.ProjectName);
                });
        }
    }
}
