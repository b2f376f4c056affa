/*
 * Drives an icon's Animator from the presenter's order events. An icon flagged as the order plays
 * its "show" trigger on the first pushed order type and ignores later pushes. Any other icon plays
 * "show_loop" each time the pushed type equals its own serialized type, and plays "stop" on every
 * stop-zoom event.
 */
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Presentation.View.UdonTutorial;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    public class UdonTypeIcon : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private UdonType udonType;
        [SerializeField]
        private bool isOrder;
        
        private UdonType UdonType
        {
            get { return this.udonType; }
        }

        private bool IsOrder
        {
            get { return this.isOrder; }
        }

        private Animator Animator { get; set; }

        private const string TRIGGER_SHOW = "show";
        private const string TRIGGER_SHOW_LOOP = "show_loop";
        private const string TRIGGER_STOP = "stop";

        private void Start()
        {
            // The Animator must be on this same GameObject, because it is fetched once here and
            // every subscription below uses it.
            this.Animator = GetComponent<Animator>();
            if (this.IsOrder)
            {
                // Take(1) means an order icon reacts to one push only, whatever type was pushed.
                this.GetPresenter().OnPushOrderUdonTypeAsObservable()
                    .Take(1)
                    .Subscribe(x =>
                    {
                        this.Animator.SetTrigger(TRIGGER_SHOW);
                    })
                    .AddTo(this);
            }
            else
            {
                // A push of a different type leaves this icon untouched, so only the matching icon
                // loops.
                this.GetPresenter().OnPushOrderUdonTypeAsObservable()
                    .Where(x => x == UdonType)
                    .Subscribe(x =>
                    {
                        this.Animator.SetTrigger(TRIGGER_SHOW_LOOP);
                    })
                    .AddTo(this);
                
                this.GetPresenter()
                    .OnStopZoomIconAsObservable()
                    .Subscribe(x =>
                    {
                        this.Animator.SetTrigger(TRIGGER_STOP);
                    })
                    .AddTo(this);
            }
        }
    }
}
