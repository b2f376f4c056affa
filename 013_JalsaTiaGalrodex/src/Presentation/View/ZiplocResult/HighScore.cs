/*
 * Plays the NewRecord timeline each time the presenter signals a high score, with the subscription
 * tied to this object's lifetime.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.View.ZiplocResult
{
    public class HighScore : MonoBehaviour, IView
	{
        private void Start()
        {
            this.GetPresenter().OnHighScoreAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().GetPlayableDirector(TimelineName.ZiplocResult.NewRecord).Play();
                })
                .AddTo(this);
        }
    }
}
