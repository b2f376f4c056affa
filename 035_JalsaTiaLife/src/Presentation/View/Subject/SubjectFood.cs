/*
 * Presents one subject food. At start, it loads the food's image, plate image and audio from the
 * presenter by index, then waits for the presenter to announce that index. On that signal, it
 * plays the audio, fires the Pump animation shortly after, and reports back to the presenter once
 * the clip's length has passed.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Domain.Model;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Life.Presentation.View.Subject
{
    [RequireComponent(typeof(Animator), typeof(AudioSource))]
    public class SubjectFood : UIBehaviour, IView
    {
        [SerializeField] private int index;
        private int Index => index;

        [SerializeField] private Image foodImage;
        private Image FoodImage => foodImage;

        [SerializeField] private Image plateImage;
        private Image PlateImage => plateImage;

        [SerializeField] private AudioSource audioSource;
        private AudioSource AudioSource => audioSource;

        private IFoodModel Food { get; set; }

        protected override void Start()
        {
            base.Start();
            InitializeFood();
            StartObservingOnShowSubjectFood();
        }

        private void InitializeFood()
        {
            Food = this.GetPresenter().GetSubjectFoodModel(Index);
            FoodImage.sprite = Food.Image;
            PlateImage.sprite = Food.PlateImage;
            AudioSource.clip = Food.Audio;
        }

        private void StartObservingOnShowSubjectFood()
        {
            // Events carry a food index, and each instance reacts only to its own.
            this.GetPresenter()
                .OnShowSubjectFoodObservable()
                .Where(index => index == Index)
                .Subscribe(_ => ShowSubjectFood())
                .AddTo(this);
        }

        private void ShowSubjectFood()
        {
            // Both timers start at the same moment as playback. Example: with a 2 second clip,
            // Pump fires at 0.2 seconds and FinishShowingSubjectFood is called at 2 seconds. The
            // clip length comes from the clip set in InitializeFood.
            Observable
                .Timer(TimeSpan.FromSeconds(0.2))
                .Subscribe(_ => GetComponent<Animator>().SetTrigger("Pump"))
                .AddTo(this);
            Observable
                .Timer(TimeSpan.FromSeconds(AudioSource.clip.length))
                .Subscribe(_ => this.GetPresenter().FinishShowingSubjectFood(Index))
                .AddTo(this);
            AudioSource.Play();
        }
    }
}
