/*
 * Provides the external-link button on the title-parent screen. Pointer-downs are throttled to one
 * per second, and each accepted press waits for a single tap. On iPhone the tap opens a parental
 * gate, and only the gate's success callback opens the URL. On other platforms the tap is logged
 * and the URL opens at once.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.TitleParent
{
	public class ButtonExternalLink : UIBehaviour, IButtonView
	{
		//=================================================================
		// Fields
		//=================================================================
		private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;
		
		//=================================================================
		// Lifecycle
		//=================================================================
		protected override void Start()
		{
			base.Start();

			// 外部リンクタップ
			this.RegisterEventActivationHandler( true );
			this.OnPointerDownAsObservable()
				.ThrottleFirst( TimeSpan.FromSeconds( DURATION_SECONDS_ACTIVATE_BUTTON ) ) // 連打を防ぐ
				.SelectMany( _ => this.TapAsObservable( true, false ).Take( 1 ) ) // ボタンの対決が確定する前に押されても通用するように
				.Subscribe( _ => {
					if ( Application.platform == RuntimePlatform.IPhonePlayer )
					{
						// On this branch no tap event is logged here, and the second callback is
						// empty.
						this.GetPresenter()
							.OpenParentalGate( () => this.GetPresenter().OpenExternalLinkURL(), () => {}, FirebaseAnalytics.Instance.GetPavilionName(), "title_parent" );
					}
					else
					{
						FirebaseAnalytics.Instance.LogEventTap( "title_parent", "external_link" );
						this.GetPresenter().OpenExternalLinkURL();
					}
				} )
				.AddTo( this );
		}
	}
}
