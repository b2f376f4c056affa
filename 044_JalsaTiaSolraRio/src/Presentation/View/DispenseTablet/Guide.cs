/*
 * Forwards guide animation states from the presenter to the assigned guide Animator. Each emitted
 * state's name is set as a trigger, and the subscription ends with this object.
 */
using static JalsaTia.SolraRio.Domain.Enumerates.AnimatorParameterName.DispenseTablet;
using CAFU.Core.Presentation.View.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public class Guide : UIBehaviour, IView
    {
        [SerializeField]
        private Animator guideAnimator;

        private Animator GuideAnimator => this.guideAnimator;

        protected override void Start()
        {
            base.Start();
            StartObservingChangeGuideAnimatorState();
        }

        private void StartObservingChangeGuideAnimatorState()
        {
            this.GetPresenter().OnChangeGuideAnimatorState()
            .Subscribe(state =>
            {
                // The enum member name becomes the trigger name, so the Animator needs parameters
                // with the same spelling.
                GuideAnimator.SetTrigger(state.ToString());
            })
            .AddTo(this);
        }
    }
}
