/*
 * Plays the two-step make guide when the presenter raises its show-guide event. It finds two icon
 * images under the make box section by sprite name suffix, hides the first and plays the
 * ShowGuide_01 timeline. When that timeline stops, it restores the first icon, hides the second
 * and plays ShowGuide_02, and when that one stops it restores the second icon. Each restore calls
 * MakeForGuide on the icon's MakeBoxIcon, and two seconds after the last one the presenter resets
 * the guide make and event handling is activated again.
 */
using UnityEngine;
using UniRx;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Belterel.Domain.UseCase;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.Playables;
using System;
using CAFU.Core.Presentation.View;
using AccessorUtility;
using TimelineName = JalsaTia.Belterel.Application.Enumerate.TimelineName;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Belterel.Data.Entity;
using UnityModule;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Make
{
    public class Guide : UIBehaviour, IView, IAnimatorAccessor
    {
        public GameObject GameObjectMakeboxSection => gameObjectMakeboxSection;
        private UnityEngine.UI.Image GuideImage01 { get; set; }
        private UnityEngine.UI.Image GuideImage02 { get; set; }
        /// <summary>
        /// Sprite name suffixes that pick the first and second guide icons in Initialize.
        /// </summary>
        private static readonly string EYES_NAME_SUFFIX_GUIDE_01 = "09";
        private static readonly string EYES_NAME_SUFFIX_GUIDE_02 = "05";

        [SerializeField] GameObject gameObjectMakeboxSection;

        private static readonly float DURATION_SECONDS_TIMER = 2f;

        protected override void Start()
        {
            base.Start();

            StartObservingOnShowGuide();
        }

        private void StartObservingOnShowGuide()
        {
            this.GetPresenter().OnShowGuideAsObservable()
                     .Subscribe(_ =>
                     {
                         Initialize();

                         OnShowGuide01();
                     })
                     .AddTo(this);
        }

        private void Initialize()
        {
            var images = GameObjectMakeboxSection.GetComponentsInChildren<Image>();
            // First throws if no image under the section has a sprite whose name ends with the
            // suffix, so the section must already hold its icons when the guide starts.
            GuideImage01 = images.First(x => x.sprite.name.EndsWith(EYES_NAME_SUFFIX_GUIDE_01));

            var images2 = GameObjectMakeboxSection.GetComponentsInChildren<Image>();
            GuideImage02 = images2.First(x => x.sprite.name.EndsWith(EYES_NAME_SUFFIX_GUIDE_02));
        }

        private void OnShowGuide01()
        {
            // The stop observer is attached before Play is called on the same director.
            StartObservingFinishedShowGuide01Timeline();
            StartShowGuide01Timeline();
            HideEyes01();
        }

        private void StartObservingFinishedShowGuide01Timeline()
        {
            this.GetPresenter().GetPlayableDirector(TimelineName.Make.ShowGuide_01)
                     .OnBehaviourStopAsObservable()
                     .Subscribe(_ => OnShowGuide02())
                     .AddTo(this);
        }

        private void StartShowGuide01Timeline()
        {
            this.GetPresenter().GetPlayableDirector(TimelineName.Make.ShowGuide_01)
                     .Play();
        }

        private void OnShowGuide02()
        {
            StartObservingFinishedShowGuide02Timeline();
            StartShowGuide02Timeline();

            ShowEyes01();
            HideEyes02();
        }

        private void StartObservingFinishedShowGuide02Timeline()
        {
            this.GetPresenter().GetPlayableDirector(TimelineName.Make.ShowGuide_02)
                     .OnBehaviourStopAsObservable()
                     .Subscribe(_ => {
                         ShowEyes02();

                         FinishGuide();
                     })
                     .AddTo(this);
        }

        private void StartShowGuide02Timeline()
        {
            this.GetPresenter().GetPlayableDirector(TimelineName.Make.ShowGuide_02)
                     .Play();
        }

        private void ShowEyes01()
        {
            // Applies the icon's model as a guide make before the icon is shown again.
            GuideImage01.gameObject
                .GetComponent<MakeBoxIcon>()
                .MakeForGuide();
            GuideImage01.enabled = true;
        }

        private void HideEyes01()
        {
            GuideImage01.enabled = false;
        }

        private void ShowEyes02()
        {
            GuideImage02.gameObject
                .GetComponent<MakeBoxIcon>()
                .MakeForGuide();
            GuideImage02.enabled = true;
        }

        private void HideEyes02()
        {
            GuideImage02.enabled = false;
        }

        private void FinishGuide()
        {
            // Waits DURATION_SECONDS_TIMER (2 s) after the second timeline stops, and only then
            // resets the guide make and reactivates input, ending the Deactivate done by the
            // Controller at scene start.
            Observable.Timer(TimeSpan.FromSeconds(DURATION_SECONDS_TIMER))
                      .Subscribe(_ =>
                      {
                          this.GetPresenter().ResetMakeForGuide();
                          EventActivator.Instance.Activate();
                      })
                      .AddTo(this);
        }
    }
}
