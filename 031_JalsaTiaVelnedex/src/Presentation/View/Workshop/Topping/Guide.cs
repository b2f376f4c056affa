/*
 * Animates the guide for one topping position: it starts a wait animation when a topping is
 * selected for that position and stops it on release.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Topping
{
    public class Guide : UIBehaviour, IView
    {
        [SerializeField] private ToppingPosition Position;

        protected override void Start()
        {
            base.Start();

            this.GetPresenter()
                .OnSelectToppingAsObservable(Position)
                .Where(_ => !GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Wait"))
                .Subscribe(x =>
                {
                    // The check for the Wait state on layer 0 stops repeated selections from
                    // setting the trigger again while the guide is already waiting.
                    GetComponent<Animator>().SetTrigger("Wait");
                })
                .AddTo(this);

            this.GetPresenter()
                .OnReleaseToppingAsObservable
                .Where(_ => GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Wait"))
                .Subscribe(x =>
                {
                    // The release stream is not filtered by position, so any release stops every
                    // guide that is currently in Wait.
                    GetComponent<Animator>().SetTrigger("Stop");
                })
                .AddTo(this);
        }
    }
}
