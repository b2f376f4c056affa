/*
 * Awards a fixed score when the pointer enters or leaves the noodle's 2D collider. This only works
 * after the presenter signals that the handle has finished. The collider and the shared event
 * activator start off and are switched on by that finish stream. Each enter or exit switches them
 * off again and then adds 10 to the noodle score.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.NoodleMachine
{
    public class Noodle : UIBehaviour, IView
    {
        private Vector2 lastPos;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler<Collider2D>(true);
            // Starts disabled, so no enter or exit counts before the handle finish signal arrives.
            Disable();

            this.OnPointerEnterAsObservable()
                .Do(_ => 
                {
                    // Do runs before Subscribe, so the collider and activator are already off when
                    // the score is added.
                    Disable();
                })
                .Subscribe(_ => 
                {
                    this.GetPresenter().AddNoodleScore(10f);
                })
                .AddTo(this);

            this.OnPointerExitAsObservable()
                .Do(_ => 
                {
                    Disable();
                })
                .Subscribe(_ => 
                {
                    this.GetPresenter().AddNoodleScore(10f);
                })
                .AddTo(this);

            this.GetPresenter()
                .NoodleMachineHandleFinishAsObservable()
                .Subscribe(__ => 
                {
                    Enable();
                })
                .AddTo(this);
        }

        private void Enable()
        {
            Singleton<EventActivator>.Instance.Activate();
            GetComponent<Collider2D>().enabled = true;
        }

        private void Disable()
        {
            Singleton<EventActivator>.Instance.Deactivate();
            GetComponent<Collider2D>().enabled = false;
        }


        private void OnDrag(PointerEventData pointerEventData)
        {
            if (lastPos != default(Vector2))
            {
                var score = Vector2.Distance(lastPos, pointerEventData.delta);
                this.GetPresenter().AddNoodleScore(score);
            }

            lastPos = pointerEventData.delta;
        }
    }
}
