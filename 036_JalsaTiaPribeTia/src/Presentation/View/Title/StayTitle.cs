/*
 * Fires the Animator's "stay" trigger each time the Title.Show timeline behaviour stops.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.PribeTia.Application.Enumerate;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.PribeTia.Presentation.View.Title
{
    [RequireComponent( typeof( Animator ) )]
    public class StayTitle : UIBehaviour, IView
    {
        private readonly string AnimStay = "stay";
        
        protected override void Start()
        {
            base.Start();
            
            // Fetched once here and captured by the callback; RequireComponent ensures an Animator
            // exists.
            var animator = GetComponent<Animator>();
            
            // The subscription is tied to this GameObject's lifetime, so stops after it is
            // destroyed are not observed.
            this.GetPresenter()
                .GetPlayableDirector( TimelineName.Title.Show )
                .OnBehaviourStopAsObservable()
                .Subscribe( _ =>
                {
                    animator.SetTrigger( AnimStay );
                } )
                .AddTo( this.gameObject );
        }
    }
}
