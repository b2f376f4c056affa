/*
 * Parents-scene button that opens an external link, with a parental gate in front of it on iPhone.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Solbevio.Utility;
using UnityModule;
using System;

namespace JalsaTia.Solbevio.Presentation.View.TitleParent
{
    public class ButtonExternalLink : UIBehaviour, IButtonView
    {
        protected override void      Start( )
        {
            base.Start();
            this.RegisterEventActivationHandler( );

            // Take(1) ends each pointer-down's wait after its first tap, but every new
            // pointer-down starts another wait.
            this.OnPointerDownAsObservable( )
                .SelectMany( _ =>
                    this.TapAsObservable( true, false ).Take(1) )
                .Subscribe( _ =>
                {
                    // On iPhone the link opens only when the gate's success callback runs. The
                    // gate's other callback does nothing, and this path logs no tap event here.
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        this.GetPresenter().OpenParentalGate(
                            ( ) => this.GetPresenter( ).OpenExternalLinkURL( ),
                            ( ) => { },
                            FirebaseAnalytics.Instance.GetPavilionName( ), "title_parent");
                    }
                    else
                    {
                        // On other platforms the tap is logged and the link opens straight away.
                        FirebaseAnalytics.Instance.LogEventTap( "title_parent", "external_link" );
                        this.GetPresenter( ).OpenExternalLinkURL( );
                    }
                    
                } )
                .AddTo( this );
        }
    }
}
