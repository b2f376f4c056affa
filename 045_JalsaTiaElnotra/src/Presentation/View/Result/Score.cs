/*
 * Shows the score as two digit images. Start copies both sprites from the score model at native
 * size, and Show turns them white when FinishDrumroll starts playing.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using JalsaTia.Elnotra.Domain.Enumerates;
using UniRx.Triggers;
using JalsaTia.Elnotra.Domain.Model;
using System;


namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public class Score : MonoBehaviour, IView
    {
        [SerializeField]
        private Image digit2Image;
        public Image Digit2Image { get { return digit2Image; } }

        [SerializeField]
        private Image digit1Image;
        public Image Digit1Image { get { return digit1Image; } }

        private void Start()
        {
            IScoreModel scoreModel = this.GetPresenter().GetScoreModel();

            Digit2Image.sprite    = scoreModel.Digit2Image;
            Digit2Image.SetNativeSize();

            Digit1Image.sprite    = scoreModel.Digit1Image;
            Digit1Image.SetNativeSize();

            // It listens for play, not stop, so the digits appear as the reveal begins; Plate or
            // PlateTowers starts that timeline.
            this.GetPresenter().GetPlayableDirector(TimelineName.Result.FinishDrumroll)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ => Show());
        }

        private void Show()
        {
            // Only the color changes here; the sprites were set in Start.
            Digit2Image.color = Color.white;
            Digit1Image.color = Color.white;
        }
    }
}
