/*
 * Starts the attached ParticleSystem when Put3_Show begins playing and stops it when Clear begins,
 * the same cues BoilSound uses for its sound.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using Zenject;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;

namespace JalsaTia.Obdara.Presentation.View.CookPorkCutletBento
{
    [RequireComponent(typeof(ParticleSystem))]
    public class SteamEffect : MonoBehaviour, IView
    {
        private void Start()
        {
            // Fires on every play of Put3_Show, so a replay calls Play again.
            this
                .GetPresenter()
                .GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Put3_Show)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    GetComponent<ParticleSystem>().Play();
                })
                .AddTo(this);

            this
                .GetPresenter()
                .GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Clear)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    // Uses the default ParticleSystem.Stop behaviour, which stops emitting and
                    // lets existing particles finish.
                    GetComponent<ParticleSystem>().Stop();
                })
                .AddTo(this);
        }
    }
}
