/*
 * Logs app suspend and resume events to Firebase Analytics from Unity's application pause
 * notifications. A true pause value logs a suspend, and false logs a resume.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;

namespace JalsaTia.Top.Presentation.View.Splash
{
    /// <summary>サスペンド・レジューム画面View</summary>
    public class SuspendResume : MonoBehaviour, IView
    {
        private void Awake()
        {
            // Keeping the object across scene loads keeps both subscriptions alive, since
            // AddTo(this) disposes them when this object is destroyed.
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where((bool isPause) => isPause)
                .Subscribe((bool triggerName) => 
                    Utility.FirebaseAnalytics.Instance.LogEventSuspend()
                ).AddTo(this);
            
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where((bool isPause) => !isPause)
                .Subscribe((bool triggerName) =>
                    Utility.FirebaseAnalytics.Instance.LogEventResume()
                ).AddTo(this);
        }
    }
}
