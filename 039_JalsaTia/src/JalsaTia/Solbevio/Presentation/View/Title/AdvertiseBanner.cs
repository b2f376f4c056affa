/*
 * Shows the title screen's advertisement banner and opens the advertise scene when it is pressed.
 * The icon of each banner model the presenter emits is loaded, and every loaded texture is applied
 * at native size before the "Show" animator trigger plays it in.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UnityModule;
using System;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Advertise.Domain.Model;

namespace JalsaTia.Solbevio.Presentation.View.Title
{
    [RequireComponent( typeof( RawImage ) )]
    [RequireComponent( typeof( Animator ) )]
    public class AdvertiseBanner : UIBehaviour, IView
    {
        public const float  DurationSecondsActivateButton = 1.0f;

        private RawImage    RawImage { get; set; }
        private Animator    Animator { get; set;}

        protected override void Start( )
        {
            base.Start( );

            this.RegisterEventActivationHandler();

            this.RawImage = this.GetComponent<RawImage>( );
            this.Animator = this.GetComponent<Animator>( );

            // SelectMany starts one icon load per banner model, so several models give several
            // textures, each replacing the last.
            this.GetPresenter().GetBannerModelAsObservable( )
                .SelectMany( ( IBannerModel bannerModel ) => bannerModel.LoadIconAsObservable() )
                .Subscribe( ( Texture texture ) =>
                {
                    this.RawImage.texture = texture;
                    this.RawImage.SetNativeSize( );

                    this.Animator.SetTrigger( "Show" );
                } );

            // ThrottleFirst lets one press through and drops any others for one second. Presses at
            // 0.0s, 0.4s and 1.2s open the scene at 0.0s and 1.2s.
            this.OnPointerDownAsObservable( )
                .ThrottleFirst( TimeSpan.FromSeconds( AdvertiseBanner.DurationSecondsActivateButton ) )
                .Subscribe( _ =>
                 {
                     this.GetPresenter( ).LoadTitleAdvertiseScene( );
                 } );
        }
    }
}
