/*
 * Title-screen button that waits for a pointer-down to be followed by a tap, then logs that tap
 * and loads the parents scene.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.Title
{
    public class ButtonParents : UIBehaviour, IButtonView
    {
        protected override void     Start( )
        {
            base.Start( );

            this.RegisterEventActivationHandler( );

            // Each pointer-down starts its own wait for one tap, and SelectMany merges those
            // waits, so each completed tap loads the scene.
            this.OnPointerDownAsObservable( )
                .SelectMany(_ =>
                    this.TapAsObservable( true, true ).First( ) )
                    .Subscribe( _ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap( "title", "parent" );
                        this.GetPresenter( ).LoadTitleParentsScene( );
                    } )
                .AddTo( this );
        }
    }
}
