/*
 * Slides the bar horizontally and linearly from -1060 to 0 over three seconds, starting when the
 * recording scene's Show timeline stops.
 */
using UnityEngine;
using CAFU.Core.Presentation.Model;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine.UI;
using JalsaTia.Brinenex.Data.Entity;
using UnityEngine.Playables;
using System.Linq;
using System;
using UniRx.Triggers;
using UniRx;

namespace JalsaTia.Brinenex.Presentation.View.RecordRecording
{
    public class ProgressIndicator : MonoBehaviour, IView
    {
        private const float WIDTH = 1060f;

        void Start()
        {
            // WIDTH - WIDTH is 0, so the tween goes from -1060 to 0. Each value is the anchored x
            // with y held at 0. For example, at 3 s the bar sits at x = 0.
            this.GetPresenter().GetPlayableDirector(TimelineName.Record_Recording.Show).OnBehaviourStopAsObservable()
                .SelectMany(_ => UniRx.ObservableTween.Tween(-WIDTH, WIDTH - WIDTH, 3f, ObservableTween.EaseType.Linear, ObservableTween.LoopType.None, null))
                .Subscribe(x =>
                {
                    GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
                });
        }
    }
}
