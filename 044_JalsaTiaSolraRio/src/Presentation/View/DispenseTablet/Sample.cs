/*
 * Draws attention to the sample when a tray is filled incorrectly. Each incorrect-fill signal from
 * the presenter sets the Focus trigger on the assigned Animator.
 */
using static JalsaTia.SolraRio.Domain.Enumerates.AnimatorParameterName.DispenseTablet;
using CAFU.Core.Presentation.View.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public class Sample : UIBehaviour, IView
    {
        [SerializeField]
        private Animator animator;

        private Animator Animator => this.animator;

        protected override void Start()
        {
            base.Start();
            StartObservingOnTrayDrugIncorrectFilled();
        }

        private void StartObservingOnTrayDrugIncorrectFilled()
        {
            this.GetPresenter().OnTrayDrugIncorrectFilledObservable()
            .Subscribe(_ =>
            {
                // The trigger name comes from the Focus member's ToString output, so the Animator
                // parameter must be named identically.
                Animator.SetTrigger(JalsaTia.SolraRio.Domain.Enumerates.AnimatorParameterName.DispenseTablet.Sample.Focus.ToString());
            });
        }
    }
}
