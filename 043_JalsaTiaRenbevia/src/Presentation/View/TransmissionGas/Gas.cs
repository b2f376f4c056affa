/*
 * Animates the gas cloud by speed: each gauge change passes the model's auto gauge rate to the
 * presenter's SwitchSpeedState, and each speed state the presenter emits back becomes an Animator
 * trigger. Reaching max gauge sets the Idle trigger instead.
 */
namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Renbevia.Application.Enumerates;
    using JalsaTia.Renbevia.Presentation.Presenter;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;

    public class Gas : MonoBehaviour, IView
    {
        private Animator animator;

        private const string GasCloudAnimationTriggerIdle = "Idle";
        private const string GasCloudAnimationTriggerNormalSpeed = "NormalSpeed";
        private const string GasCloudAnimationTriggerMediumSpeed = "MediumSpeed";
        private const string GasCloudAnimationTriggerSuperSpeed = "SuperSpeed";

        /// <summary>
        /// The Animator is fetched in Awake so it is ready before Start's subscriptions can call
        /// SetTrigger.
        /// </summary>
        void Awake()
        {
            this.animator = this.GetComponent<Animator>();
        }

        private void Start()
        {
            this.GetPresenter()
                .OnChangeGaugeAsObservable()
                .Subscribe(model =>
                {
                    this.GetPresenter().SwitchSpeedState(model.CalcAutoGaugeRate());
                })
                .AddTo(this);

            this.GetPresenter()
                .OnChangeSpeedStateAsObsevable()
                .Subscribe(state =>
                {
                    this.SwitchSpeedState(state);
                })
                .AddTo(this);

            this.GetPresenter()
                .OnReachMaxGaugeAsObservable()
                .Subscribe(_ =>
                {
                    this.DoWhenReachMaxGauge();
                })
                .AddTo(this);

        }

        /// <summary>
        /// A state without a case here sets no trigger and leaves the current animation running.
        /// </summary>
        private void SwitchSpeedState(GasCloudSpeedState state)
        {
            switch (state)
            {
                case GasCloudSpeedState.NormalSpeed:
                    animator.SetTrigger(GasCloudAnimationTriggerNormalSpeed);

                    break;
                case GasCloudSpeedState.MediumSpeed:
                    animator.SetTrigger(GasCloudAnimationTriggerMediumSpeed);
                    break;
                case GasCloudSpeedState.SuperSpeed:
                    animator.SetTrigger(GasCloudAnimationTriggerSuperSpeed);
                    break;
            }
        }

        /// <summary>
        /// Returns the cloud to its Idle trigger once the gauge is full.
        /// </summary>
        private void DoWhenReachMaxGauge()
        {
            animator.SetTrigger(GasCloudAnimationTriggerIdle);
        }
    }
}
