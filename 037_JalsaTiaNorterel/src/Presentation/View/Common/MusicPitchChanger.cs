using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Norterel.Application;
using UniRx;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.Common
{
    public class MusicPitchChanger : UIBehaviour, IView
    {
        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            var timer = this.GetPresenter<ITimerPresenter>();
            var music = this.GetPresenter<IMusicPresenter<MusicName>>();

            // Each threshold fires once, so the tempo rises in steps of 1.05, 1.1 and 1.15 at
            // under 15, 10 and 5 seconds left.
            timer.GetRemainTimeAsObservable()
                .Where(x => x < 15)
                .Take(1)
                .Subscribe(x => music.SetPitch(1.05f))
                .AddTo(this);

            timer.GetRemainTimeAsObservable()
                .Where(x => x < 10)
                .Take(1)
                .Subscribe(x => music.SetPitch(1.1f))
                .AddTo(this);

            timer.GetRemainTimeAsObservable()
                .Where(x => x < 5)
                .Take(1)
                .Subscribe(x => music.SetPitch(1.15f))
                .AddTo(this);
        }
    }
}
