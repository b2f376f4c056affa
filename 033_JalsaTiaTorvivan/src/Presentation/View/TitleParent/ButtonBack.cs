/*
 * Provides the back button on the title-parent screen, with two one-shot paths: a pointer-down
 * followed by a tap, or an Escape key press followed by a tap. Each path logs its own tap label
 * and asks the presenter to unload the scene.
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
using UnityEngine.UI;

namespace JalsaTia.Torvivan.Presentation.View.TitleParent
{
	public class ButtonBack : UIBehaviour, IButtonView
	{
		//=================================================================
		// Lifecycle
		//=================================================================
		protected override void Start()
		{
			base.Start();

			// バックにタップ
			this.RegisterEventActivationHandler( true );
			// The first First keeps only the first press; the second ends the stream after one
			// tap, so this path can fire once per component life.
			this.OnPointerDownAsObservable()
				.First()
				.SelectMany( _ => this.TapAsObservable() )
				.First()
				.Subscribe( _ => {
					FirebaseAnalytics.Instance.LogEventTap( "title_parent", "back" );
					this.GetPresenter().UnLoadScene();
				} )
				.AddTo( this );

			this.OnKeyDownAsObservable( KeyCode.Escape )
				.SkipWhile( x => this.GetComponent<Image>().raycastTarget == false )
				.First()
				.SelectMany( _ => this.TapAsObservable() )
				.First()
				.Subscribe( _ => {
					FirebaseAnalytics.Instance.LogEventTap( "title_parent", "back_android" );
					this.GetPresenter().UnLoadScene();
				} )
				.AddTo( this );
		}
	}
}
