/*
 * Runs one answer balloon in the classroom game. Every presenter stream is filtered by the
 * injected balloon's Id, so many balloons share the streams and each reacts only to its own
 * events; Inject must therefore come before Start. Initialization places the balloon and hooks it
 * to interval ticks, opening shows the word picture with a hands-up sound, a tap while visible
 * submits the answer, and correct or incorrect results play animations and voices before the
 * balloon hides.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Generics.Data.Entity;
using JalsaTia.Brinenex.Domain;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    public class Balloon : UIBehaviour, IView, IInjectableView<IBalloonModel>, IButtonView
    {
        [SerializeField] private GameObject wordIllust;
        
        [SerializeField] private List<AudioClip> goodVoiceList;

        [SerializeField] private AudioClip handsUpSe;

        [SerializeField] private AudioClip okVoice;
        
        [SerializeField] private AudioClip ngVoice;

        private GameObject WordIllust => wordIllust;

        private List<AudioClip> GoodVoiceList => goodVoiceList;

        private AudioClip HandsUpSe => handsUpSe;

        private AudioClip OkVoice => okVoice;

        private AudioClip NgVoice => ngVoice;

        private IBalloonModel balloonModel;

        protected override void Start()
        {
            // A tap counts only while the game is not paused and the model's State is Visible;
            // taps in any other state are ignored.
            this.OnPointerDownAsObservable()
                .Where(x => !this.GetPresenter().GetPauseGameState())
                .Where(_ => balloonModel.State.Value == BalloonState.Visible)
                .Subscribe(_ => this.GetPresenter().Answer(balloonModel)).AddTo(this);

            this.GetPresenter().CorrectAsObservable()
                .Where(x => x.Id == balloonModel.Id).Subscribe(_ => AnswerCorrectly()).AddTo(this);

            this.GetPresenter().IncorrectAsObservable()
                .Where(x => x.Id == balloonModel.Id).Subscribe(_ => AnswerIncorrectly()).AddTo(this);
            
            this.GetPresenter().OpenBalloonAsObservable()
                .Where(x => x.Id == balloonModel.Id).Subscribe(x => ShowBalloon(x)).AddTo(this);

            this.GetPresenter().CloseBalloonAsObservable()
                .Where(x => x.Id == balloonModel.Id).Subscribe(x => CloseBalloon()).AddTo(this);

            this.GetPresenter().InitializeBalloonAsObservable()
                .Where(x => x.Id == balloonModel.Id).Subscribe(balloonModel =>
                {
                    // The lambda parameter shadows the field, so this.balloonModel below refers to
                    // the injected model.
                    transform.GetComponent<RectTransform>().localPosition = balloonModel.Position;
                    // From here on, each interval tick that arrives while the game is not paused
                    // asks the presenter to run ActionBalloon on this balloon.
                    this.GetPresenter().RequestIntervalAsObservable()
                        .Where(_ => !this.GetPresenter().GetPauseGameState())
                        .Where(_ => balloonModel.Id == this.balloonModel.Id)
                        .Subscribe(_ => this.GetPresenter().ActionBalloon(this.balloonModel)).AddTo(this);
                }).AddTo(this);
        }

        private void ShowBalloon(IBalloonModel balloonModel)
        {
            if(this.GetPresenter().GetPauseGameState()) return;
            
            // The picture comes from the injected model's word, not from the argument.
            this.WordIllust.GetComponent<Image>().sprite = this.balloonModel.WordModel.Sprite;
            OpenBalloon();
        }

        private void OpenBalloon()
        {
            GetComponent<AudioSource>().clip = HandsUpSe;
            GetComponent<AudioSource>().Play();
            GetComponent<Animator>().Play("Show");
        }

        /// <summary>
        /// Timeline from the correct event: at 0 s the Correct animation, OK voice, score increment
        /// and presenter word voice; at 1 s maybe a praise voice; at 2 s the Hide animation. The
        /// timers are tied to this object and end if it is destroyed.
        /// </summary>
        private void AnswerCorrectly()
        {
            GetComponent<Animator>().Play("Correct");

            PlayOk();
            
            Observable.Timer(TimeSpan.FromSeconds(1))
                .Subscribe(_ => 
                {
                    PlayGood();
                }).AddTo(this);
            
            this.GetPresenter().IncrementScore();
            
            Observable.Timer(TimeSpan.FromSeconds(2))
                .Subscribe(_ => 
                {
                    CloseBalloon();
                }).AddTo(this);

            this.GetPresenter().PlayWordVoice();
        }

        private void AnswerIncorrectly()
        {
            // Follows the same timing as the correct path: NG voice at 0 s, this balloon's sample
            // voice for the word at 1 s, hide at 2 s, and the incorrect count rises at once.
            GetComponent<Animator>().Play("Incorrect");
            
            PlayNg();
            
            Observable.Timer(TimeSpan.FromSeconds(1))
                .Subscribe(_ => 
                {
                    PlayWordVoice();
                }).AddTo(this);
            
            Observable.Timer(TimeSpan.FromSeconds(2))
                .Subscribe(_ => 
                {
                    CloseBalloon();
                }).AddTo(this);

            this.GetPresenter().IncrementIncorrectCount();
        }

        private void PlayWordVoice()
        {
            GetComponent<AudioSource>().clip = this.GetPresenter().GetSampleVoice(balloonModel.WordModel.Type).Value;
            GetComponent<AudioSource>().Play();
        }

        private void CloseBalloon()
        {
            GetComponent<Animator>().Play("Hide");
        }

        private void PlayOk()
        {
            // The OK, NG, praise and word clips all share this one AudioSource, so each Play
            // replaces whatever clip was sounding.
            GetComponent<AudioSource>().clip = OkVoice;
            GetComponent<AudioSource>().Play();
        }

        private void PlayNg()
        {
            GetComponent<AudioSource>().clip = NgVoice;
            GetComponent<AudioSource>().Play();
        }

        private void PlayGood()
        {
            // Range(0, 100) returns 0 to 99, and the voice plays when the draw is at most the
            // constant; were it 30, draws 0 to 30 pass, a 31 in 100 chance.
            if(UnityEngine.Random.Range(0, 100) > Constants.PLAY_GOOD_VOICE_PERCENTAGE)
                return;

            GetComponent<AudioSource>().clip = GoodVoiceList.GetRandom();
            GetComponent<AudioSource>().Play();
        }

        public void Inject(IBalloonModel model)
        {
            balloonModel = model;
        }
    }
}
