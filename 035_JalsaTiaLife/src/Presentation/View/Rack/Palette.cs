/*
 * Palette whose AudioSource is disabled each time the presenter signals that a food has started
 * being picked. This silences whatever clip the source holds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

using JalsaTia.Life.Application.Enumerate;

using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.Rack
{
    [RequireComponent(typeof(AudioSource))]
    public class Palette : UIBehaviour, IView
    {
        protected override void Start() 
        {
            base.Start();
            StartObservingOnStartPickingFood();
        }

        void PlayBasketSound()
        {
            GetComponent<AudioSource>().Play();
        }

        void StartObservingOnStartPickingFood()
        {
            // Nothing in this file re-enables the source, so it stays off for the rest of the
            // scene here.
            this.GetPresenter().OnStartPickingFoodObservable()
                    .Subscribe(_ => GetComponent<AudioSource>().enabled = false)
                    .AddTo(this);
        }
    }
}
