/*
 * Acts as the drop slot for one topping position. A drop sends the position to the presenter. The
 * presenter's stream, filtered by the same position, returns the chosen topping model, which is
 * logged and then shown as this slot's sprite.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Topping
{
    public class Area : UIBehaviour, IView
    {
        [SerializeField] private ToppingPosition Position;

        protected override void Start()
        {
            base.Start();

            // An alpha of 0 hides the slot image until a topping is placed.
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);

            this.OnDropAsObservable()
                .Subscribe(x => 
                {
                    this.GetPresenter().SetTopping(Position);
                })
                .AddTo(this);

            this.GetPresenter()
                .OnSetToppingAsObservable(Position)
                .Subscribe(x => 
                {
                    FirebaseAnalytics.Instance.LogEventResult(this.GetPresenter().AnalyticsSceneName, true, "drop_" + x.Type);

                    SetTopping(x);
                })
                .AddTo(this);
        }

        private void SetTopping(IToppingModel toppingModel)
        {
            GetComponent<Image>().sprite = toppingModel.Sprite;
            // SetNativeSize resizes the slot to the sprite's pixel size, so each topping keeps its
            // own dimensions.
            GetComponent<Image>().SetNativeSize();
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }
}
