/*
 * One tappable star built from an injected star model. Inject must run before Start, because Start
 * renders the model's sprite and StarType reads the model.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using JalsaTia.Common.ParentalGate.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Common.ParentalGate.Presentation.View.ParentalGate
{
    public class Star : UIBehaviour, IButtonView, IInjectableView<IStarModel>
    {
        public StarType StarType { get { return StarModel.StarType; } }
        
        private IStarModel StarModel { get; set; }

        protected override void Start()
        {
            base.Start();
            Render();
            this.RegisterEventActivationHandler();
            // Each pointer down accepts at most one tap. That tap reactivates the shared
            // EventActivator and then passes this star's colour to the presenter's TapStar.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => Observable.Take(this.TapAsObservable(),1))
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                    this.GetPresenter().TapStar(StarType);
                });
        }
        
        public void Inject(IStarModel model)
        {
            StarModel = model;
        }
        
        private void Render()
        {
            GetComponent<Image>().sprite = StarModel.Sprite;
        }
    }
}
