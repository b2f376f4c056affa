/*
 * Scores drags on the noodle machine handle's 2D collider. The presenter's active and inactive
 * streams switch the collider and the shared event activator on and off. While enabled, each drag
 * after the first adds the distance between consecutive drag deltas to the handle score.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.NoodleMachine
{
    public class Handle : UIBehaviour, IView
    {
        private Vector2 lastPos;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler<Collider2D>(true);
            // Starts disabled, so no drag is scored until the presenter reports the handle as
            // active.
            Disable();

            this.OnDragAsObservable()
                .Subscribe(OnDrag)
                .AddTo(this);

            this.GetPresenter()
                .HandleStateInactiveAsObservable()
                .Subscribe(_ => 
                {
                    Disable();
                })
                .AddTo(this);

            this.GetPresenter()
                .HandleStateActiveAsObservable()
                .Subscribe(_ => 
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
            // A zero vector means there was no earlier drag, so the first drag only stores its
            // delta. For example, deltas (3, 4) then (0, 0) add a score of 5.
            if (lastPos != default(Vector2))
            {
                var score = Vector2.Distance(lastPos, pointerEventData.delta);
                this.GetPresenter().AddHandleScore(score);
            }

            lastPos = pointerEventData.delta;
        }
    }
}
