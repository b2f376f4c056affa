/*
 * Destroys its own GameObject one second after Start, using a UniRx timer bound to this component,
 * so the timer goes away with the component if the object is removed first.
 */
#region
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
#endregion

namespace JalsaTia.Belterel.Presentation.View.BaseMake
{
    public class ApplyBaseMakeEffect : UIBehaviour, IView
    {
        static readonly float TIMER_SECONDS_DESTROY = 1f;

        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        void Initialize()
        {
            Observable.Timer(System.TimeSpan.FromSeconds(TIMER_SECONDS_DESTROY))
                      .Subscribe(_ => Destroy(gameObject))
                      .AddTo(this);
        }
    }
}
