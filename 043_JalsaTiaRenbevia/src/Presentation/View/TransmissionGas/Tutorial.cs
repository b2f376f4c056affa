/*
 * Shows and hides the tap-button guide for the gas transmission game in response to presenter
 * events. Start listens for the end of the opening sequence and for the gauge reaching its
 * maximum. Only after the opening ends does it listen for taps and missed taps. A missed tap plays
 * the tap guide and its voice timeline. A tap stops the guide and hides both tutorial buttons.
 * Reaching the gauge maximum does the same and also stops the voice.
 */
using System;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UnityEngine;
using TransmissionGasEntity = JalsaTia.Renbevia.Data.Entity.TimelineEntity.TransmissionGas;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    public class Tutorial : MonoBehaviour, IView
    {
        [SerializeField]
        private GameObject tutorialButtonLeft;
        [SerializeField]
        private GameObject tutorialButtonRight;
        
        private GameObject TutorialButtonLeft => tutorialButtonLeft;
        private GameObject TutorialButtonRight => tutorialButtonRight;


        private void Start()
        {
            // Tap and missed-tap handling is wired only here, so those events raised before the
            // opening sequence ends are not seen. Each emission of this stream adds another pair
            // of subscriptions.
            this.GetPresenter().OnEndStartAsObservable().Subscribe(_ =>
            {
                DoWhenStartGame();
            }).AddTo(this);

            this.GetPresenter().OnReachMaxGaugeAsObservable().Subscribe(_ =>
            {
                EndTutorial();
                
                // EndTutorial stops only the visual guide, so the voice timeline keeps running
                // until this point.
                this.GetPresenter().GetPlayableDirector<TimelineName.TransmissionGas, TransmissionGasEntity>(TimelineName.TransmissionGas.VoiceTapButtonGuideShow).Stop();
            }).AddTo(this);
        }
        
        private void DoWhenStartGame()
        {
            this.GetPresenter().OnTapButtonAsObservable().Subscribe(_ =>
            {
                EndTutorial();
            }).AddTo(this);
            
            this.GetPresenter().OnNotTapButtonAsObservable().Subscribe(_ =>
            {
                StartTutorial();
            }).AddTo(this);
        }
        
        private void StartTutorial()
        {
            this.GetPresenter().GetPlayableDirector<TimelineName.TransmissionGas, TransmissionGasEntity>(TimelineName.TransmissionGas.TapButtonGuideShow).Play();
            this.GetPresenter().GetPlayableDirector<TimelineName.TransmissionGas, TransmissionGasEntity>(TimelineName.TransmissionGas.VoiceTapButtonGuideShow).Play();
            
            Debug.Log("Start Tutorial");
        }

        private void EndTutorial()
        {
            this.GetPresenter().GetPlayableDirector<TimelineName.TransmissionGas, TransmissionGasEntity>(TimelineName.TransmissionGas.TapButtonGuideShow).Stop();
            
            tutorialButtonLeft.SetActive(false);
            TutorialButtonRight.SetActive(false);
            
            Debug.Log("End Tutorial");
        }
    }
}
