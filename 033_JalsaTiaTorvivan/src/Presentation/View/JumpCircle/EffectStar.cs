/*
 * Runs the attached particle system only during play. It starts when the presenter's game state
 * changes to play and stops when it changes to result. Both subscriptions are disposed together
 * with this object.
 */
using UnityEngine;
using UniRx;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    [RequireComponent(typeof(ParticleSystem))]
    public class EffectStar : MonoBehaviour, IView
    {
        void Start()
        {
            this.GetPresenter()
                .OnChangeGameStatePlayObservable()
                .Subscribe((score) =>
                {
                    GetComponent<ParticleSystem>().Play();
                }).AddTo(this);

            this.GetPresenter()
                .OnChangeGameStateResultObservable()
                .Subscribe((score) =>
                {
                    GetComponent<ParticleSystem>().Stop();
                }).AddTo(this);
        }

    }
}
