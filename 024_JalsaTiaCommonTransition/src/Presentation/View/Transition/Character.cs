/*
 * Plays the character's Jump animation on click: the click goes to the presenter, and the trigger
 * fires when the use case's gimmick stream emits.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Common.Transition.Presentation.View.Transition
{
    public class Character : UIBehaviour, IView
    {
        const string AnimatorTriggerNamePlayGimmick = "Jump";

        // --------------------------------------------------
        // Call MonoBehaviour
        // --------------------------------------------------

        protected override void Start()
        {
            // Subscribed in Start, after the transition scene has loaded, so it attaches to the
            // subjects that Transition created.
            this.GetPresenter()
                .OnPlayGimmickAnimationAsObservable()
                .Subscribe(_ => { gameObject.GetComponent<Animator>().SetTrigger(AnimatorTriggerNamePlayGimmick); });

            this.OnPointerClickAsObservable().Subscribe(_ => { this.GetPresenter().OnClickCharacter(); });
        }
    }
}
