/*
 * Drag hint on the character-select screen. Its Animator gets a Show trigger when the Show
 * timeline stops and a Hide trigger on the first character drag.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.CharacterSelect {

    public class Guide : MonoBehaviour, IView {

        private Animator Animator { get; set; }
        /// <summary>
        /// Set after the first drag, so later drags do not fire Hide again.
        /// </summary>
        private bool GuideShowed { get; set; }

        private void Start() {
            
            this.Animator = this.GetComponent<Animator>();
            
            this.GetPresenter().GetPlayableDirector(TimelineName.CharacterSelect.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => {

                    // Fires on each stop of the Show director.
                    this.Animator.SetTrigger("Show");

                })
                .AddTo(this);

            this.GetPresenter().BeginToDragCharacterAsObservable
                .Where(_ => this.GuideShowed == false)
                .Subscribe(_ => {

                    this.GuideShowed = true;
                    this.Animator.SetTrigger("Hide");

                })
                .AddTo(this);

        }

    }

}
