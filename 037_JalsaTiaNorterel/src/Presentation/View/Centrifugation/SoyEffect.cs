/*
 * Turns a particle system's emission on while the rotator spins fast enough. Emission starts
 * disabled, then each five-sample average speed is negated, scaled by MaxSpeed and clamped to
 * 0..1, and emission is enabled only while that ratio is above 0.3.
 */
using CAFU.Core.Presentation.View;
using CAFU.Rotator.Presentation.Presenter;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.Centrifugation
{
    public class SoyEffect : UIBehaviour, IView
    {
        public float MaxSpeed = 18.8495559f;

        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            // Emission is off from Start, so no particles appear until a five-sample window yields
            // a ratio above 0.3.
            this.Pause();

            this.GetPresenter<IRotatorPresenter>()
                .GetRotationSpeedAsObservable()
                .Buffer(5, 1)
                .Select(tuple => tuple.Aggregate((sum, it) => sum + it) / tuple.Count)
                .Select(speed => -speed / this.MaxSpeed)
                .Select(ratio => ratio >= 1 ? 1 : ratio)
                .Select(ratio => ratio <= 0 ? 0 : ratio)
                .Subscribe(this.Play)
                .AddTo(this);
        }

        private void Pause()
        {
            var emission = this.GetComponent<ParticleSystem>().emission;
            emission.enabled = false;
        }

        private void Play(float ratio)
        {
            // The emission module is a struct handle; setting enabled on this local still changes
            // the particle system.
            var emission = this.GetComponent<ParticleSystem>().emission;
            // With the default MaxSpeed, an average of -9.42 gives ratio 0.5 and turns emission
            // on; a ratio of exactly 0.3 leaves it off.
            emission.enabled = ratio > 0.3f;
        }
    }
}
