/*
 * Back button of the parents scene: a tap or the Escape key unloads the scene after logging which
 * one was used.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;
using JalsaTia.Common.Button.Presentation.View;
using UniRx.Triggers;
using UnityEngine.UI;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;
using UnityModule;


namespace JalsaTia.Solbevio.Presentation.View.TitleParent
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void     Start( )
        {
            base.Start();
            this.RegisterEventActivationHandler( );

            // Only the first pointer-down ever counts here; if that press yields no tap, this path
            // stays closed for good.
            this.OnPointerDownAsObservable( )
                .First( )
                .SelectMany( _ =>
                    this.TapAsObservable( true, true ).First( ) )
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap( "title_parent", "back" );
                    this.GetPresenter( ).UnloadScene( );
                })
                .AddTo( this );

            // SkipWhile drops Escape presses until one arrives while the Image accepts raycasts,
            // and First then keeps only that one.
            this.OnKeyDownAsObservable( KeyCode.Escape )
                .SkipWhile( _ => !this.GetComponent<Image>( ).raycastTarget ) // フェードイン中かどうか
                .First( )
                .SelectMany( _ =>
                    this.TapAsObservable( true, true ).First( ) )
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap( "title_parent", "back_android" );
                    this.GetPresenter( ).UnloadScene( );
                })
                .AddTo( this );
        }
    }
}
