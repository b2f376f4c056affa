/*
 * Drives the title screen's start button. When the title Show timeline stops, the button calls
 * Wait on itself. Each pointer press waits for the first value from TapAsObservable(true, true),
 * then logs a 'title'/'start' tap and calls the presenter's OnClickButtonStart.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Title
{
    public class ButtonStart : UIBehaviour,
                               IView,
                               IButtonView
    {
#region Unity lifecycle methods
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);
            
            // This watches the same Show timeline that the title Controller uses to reactivate
            // input, so both happen when that timeline stops.
            this
                .GetPresenter()
                .GetPlayableDirector(TimelineName.Title.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => this.Wait())
                .AddTo(this);
                
            this
                .OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("title", "start");
                        
                        this.GetPresenter().OnClickButtonStart();
                    }
                );
        }
#endregion
    }
}
