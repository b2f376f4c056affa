/*
 * Drives the food the player drags on the rack. When picking starts it takes the food's sprite and
 * voice, then plays the show animation, the drag sound and the food's own audio. Drag positions
 * from the presenter move it. Each of the four drop outcomes plays an animation trigger and
 * sounds. On a correct or duplicate drop, a select voice follows, timed to start half a second
 * before the food's own audio ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

using JalsaTia.Life.Application.Enumerate;

using UniRx;
using System;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Presentation.Presenter;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Application;
using Unity.Linq;

namespace JalsaTia.Life.Presentation.View.Rack
{
    public class PickedFood : UIBehaviour, IView
    {
        /// <summary>
        /// Set on each pick start; null until the first pick.
        /// </summary>
        IFoodModel FoodModel { get; set; }

        [SerializeField]
        Image image;
        Image Image => image;

        [SerializeField]
        Animator animator;
        Animator Animator => animator;

        [SerializeField]
        AudioSource audioSource;
        AudioSource AudioSource => audioSource;

        [SerializeField]
        AudioSource foodAudioSource;
        AudioSource FoodAudioSource => foodAudioSource;

        [SerializeField]
        AudioClip dragAudioClip;
        AudioClip DragAudioClip => dragAudioClip;

        [SerializeField]
        AudioClip dropAudioClip;
        AudioClip DropAudioClip => dropAudioClip;

        [SerializeField]
        AudioClip correctAudioClip;
        AudioClip CorrectAudioClip => correctAudioClip;

        [SerializeField]
        AudioClip incorrectAudioClip;
        AudioClip IncorrectAudioClip => incorrectAudioClip;

        /// <summary>
        /// Holds the pending delayed-voice timer, if there is one, so that a new pick can cancel
        /// it.
        /// </summary>
        IDisposable Disposable { get; set; }

        protected override void Start() 
        {
            base.Start();
            StartObservingPickingFood();
            StartObservingOnDragFood();
            StartObservingOnDropFood();
        }

        void StartObservingPickingFood()
        {
            this.GetPresenter().OnStartPickingFoodObservable()
                    .Subscribe(OnStartPickingFood)
                    .AddTo(this);
        }

        void OnStartPickingFood(IFoodModel foodModel)
        {
            FoodModel = foodModel;
            Image.sprite = FoodModel.Image;
            // Cancels a voice still waiting from the previous drop so it cannot play over the new
            // food.
            Disposable?.Dispose();
            // Trigger names come from the enum's ToString, so they must match the Animator's
            // parameter names.
            Animator.SetTrigger(AnimationParameterName.Rack.ButtonProduct.Show.ToString());
            AudioSource.Stop();
            AudioSource.PlayOneShot(DragAudioClip);
            // The food's own audio plays on a separate source so its playback position can be read
            // at drop time.
            FoodAudioSource.clip = FoodModel.Audio;
            FoodAudioSource.Play();
        }

        void StartObservingOnDragFood()
        {
            // Moves this object to each position the presenter emits during a drag.
            this.GetPresenter().OnDragFoodObservable()
                    .Subscribe(position => transform.position = position)
                    .AddTo(this);
        }

        void StartObservingOnDropFood()
        {
            this.GetPresenter().OnDropFoodToBasketCorrectlyObservable()
                    .Subscribe(_ => {
                        // Only the correct-drop path logs a picking result to analytics.
                        Application.FirebaseAnalytics.Instance.LogEventResult(this.GetPresenter().AnalyticsSceneName, true, "picking");
                        OnDropFoodToBasketCorrectly();
                    })
                    .AddTo(this);

            this.GetPresenter().OnDropFoodToBasketIncorrectlyObservable()
                    .Subscribe(_ => OnDropFoodToBasketIncorrectly())
                    .AddTo(this);

            this.GetPresenter().OnDropFoodToBasketAlreadyObservable()
                    .Subscribe(_ => OnDropFoodToBasketAlready())
                    .AddTo(this);

            this.GetPresenter().OnDropFoodOutsideObservable()
                    .Subscribe(_ => OnDropFoodOutside())
                    .AddTo(this);
        }

        void OnDropFoodToBasketCorrectly()
        {
            Animator.SetTrigger(AnimationParameterName.Rack.ButtonProduct.Drop.ToString());
            AudioSource.PlayOneShot(DropAudioClip);
            // The drop and correct clips play together as overlapping one-shots.
            AudioSource.PlayOneShot(CorrectAudioClip);
            AudioClip audioClip = this.GetPresenter().GetSelectVoice(RackSelectVoiceType.Correct);
            // Delay is the remaining food audio minus 0.5 s. A 3.0 s clip at 1.2 s gives 1.3 s. At
            // 2.8 s it gives -0.3 s, and the voice plays at once.
            double timeCount = FoodAudioSource.clip.length - FoodAudioSource.time - 0.5;
            // If the food audio has stopped or ends within half a second, no timer is used.
            if(FoodAudioSource.isPlaying && timeCount > 0)
            {
                // The timer is stored so OnStartPickingFood can cancel it. AddTo also cancels it
                // when this object is destroyed.
                Disposable = Observable.Timer(TimeSpan.FromSeconds(timeCount))
                                        .Subscribe(_ => AudioSource.PlayOneShot(audioClip))
                                        .AddTo(this);
            }
            else 
            {
                AudioSource.PlayOneShot(audioClip);
            }
        }

        /// <summary>
        /// Incorrect and outside drops give the same feedback: the hide animation plus drop and
        /// incorrect sounds, with no voice.
        /// </summary>
        void OnDropFoodToBasketIncorrectly()
        {
            Animator.SetTrigger(AnimationParameterName.Rack.ButtonProduct.Hide.ToString());
            AudioSource.PlayOneShot(DropAudioClip);
            AudioSource.PlayOneShot(IncorrectAudioClip);
        }

        void OnDropFoodToBasketAlready()
        {
            Animator.SetTrigger(AnimationParameterName.Rack.ButtonProduct.Hide.ToString());
            AudioSource.PlayOneShot(DropAudioClip);
            AudioSource.PlayOneShot(IncorrectAudioClip);
            // Same timing as the correct drop, but it uses the Same voice type.
            AudioClip audioClip = this.GetPresenter().GetSelectVoice(RackSelectVoiceType.Same);
            double timeCount = FoodAudioSource.clip.length - FoodAudioSource.time - 0.5;
            if(FoodAudioSource.isPlaying && timeCount > 0)
            {
                Disposable = Observable.Timer(TimeSpan.FromSeconds(timeCount))
                                        .Subscribe(_ => AudioSource.PlayOneShot(audioClip))
                                        .AddTo(this);
            }
            else 
            {
                AudioSource.PlayOneShot(audioClip);
            }
        }

        void OnDropFoodOutside()
        {
            Animator.SetTrigger(AnimationParameterName.Rack.ButtonProduct.Hide.ToString());
            AudioSource.PlayOneShot(DropAudioClip);
            AudioSource.PlayOneShot(IncorrectAudioClip);
        }
    }
}
