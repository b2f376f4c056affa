/*
 * Switches the result background between two RawImages. The presenter's show-next event fires the
 * NextBackground animator trigger. OnChangeBackground then moves the next texture into the current
 * image. Half a second later it advances the background type, loads the following texture into the
 * next image and reactivates events.
 */
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;
using UnityModule;
using UnityEngine.UI;
using AccessorUtility;
using UniRx;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Result
{
    public class Background : UIBehaviour, IView, IAnimatorAccessor
    {
        [SerializeField] RawImage currentImage;
        [SerializeField] RawImage nextImage;

        public RawImage CurrentImage => currentImage;
        public RawImage NextImage => nextImage;

        protected override void Start()
        {
            base.Start();

            StartObservingOnShowNextBackground();
        }

        private void StartObservingOnShowNextBackground()
        {
            this.GetPresenter().OnShowNextBackgroundAsObservable()
                .Subscribe(_ => OnShowNextBackground())
                .AddTo(this);
        }

        private void OnShowNextBackground()
        {
            this.Animator().SetTrigger("NextBackground");
        }

        // 背景を切り替える
        private void OnChangeBackground()
        {
            this.Animator().SetTrigger("Stay");
            
            // Read before ChangeBackgroundType runs, so the current image takes the texture that
            // was shown as the next one.
            CurrentImage.texture = this.GetPresenter().GetNextBackgroundImage();

            Observable.Timer(System.TimeSpan.FromSeconds(0.5f))
                      .Subscribe(_ =>
                      {
                          this.GetPresenter().ChangeBackgroundType();
                          // Called again after ChangeBackgroundType, so the next image is refilled
                          // for the new background type.
                          NextImage.texture = this.GetPresenter().GetNextBackgroundImage();
                          EventActivator.Instance.Activate();                          
                      })
                      .AddTo(this);
        }
    }
}
