/*
 * Debug-only menu button that asks the presenter to move to the result screen. Outside debug
 * builds it destroys its own GameObject at start.
 */
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Point.Presentation.Presenter;


namespace JalsaTia.Dalrevel.Presentation.View.Menu
{
    /// <summary>
    /// [component] DebugButtonResult
    /// <summary>
    public class DebugButtonResult : UIBehaviour,IButtonView
    {
        protected override void Start()
        {
            base.Start();

            Initialize();
        }

        void Initialize ()
        {
            #region Runtime Only
            // Debug.isDebugBuild is true in the editor and in development builds. Returning right
            // after Destroy skips subscribing in release builds.
            if (!Debug.isDebugBuild)
            {
                Destroy(this.gameObject);
                return;
            }
            #endregion

            StartObservingOnPointerDown();
        }


        #region GestureHandler OnPointerDown
        void StartObservingOnPointerDown ()
        {
            // Take(1) keeps only the first pointer-down, so the tap stream is subscribed once and
            // at most one transition is requested.
            this.OnPointerDownAsObservable()
            .Take(1)
            .SelectMany (_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => {
                this.GetPresenter().PerformTranstionToResult();
            })
            .AddTo(this);
        }
        #endregion
    }
}
