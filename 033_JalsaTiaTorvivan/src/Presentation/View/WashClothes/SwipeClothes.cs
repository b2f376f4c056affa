/*
 * Provides the swipe area in the wash-clothes scene. The Image starts with raycasts off and is
 * switched on only when FinishAnimation reports a timeline in the allowed list. A paired
 * up-and-left swipe then calls Next and switches raycasts off again, until the next allowed
 * timeline finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Component;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torvivan.Presentation.View.WashClothes
{
	[RequireComponent( typeof( Gesture ), typeof( Image ) )]
	public class SwipeClothes : UIBehaviour, IButtonView
	{
		//=================================================================
		// Fields
		//=================================================================
		private static readonly List<TimelineName.WashClothes> CAN_NEXT_TIMELINE_NAME_LIST =
			new List<TimelineName.WashClothes>
			{
				TimelineName.WashClothes.DropAttack_Post,
				TimelineName.WashClothes.WashOverAll_Pre,
				TimelineName.WashClothes.WashSleeve_Pre
			};
		
		//=================================================================
		// Lifecycle
		//=================================================================
		protected override void Start()
		{
			base.Start();

			this.GetComponent<Image>().raycastTarget = false;

			// Zip pairs the nth up swipe with the nth left swipe, in any order. For example, up,
			// up, left fires once at the left, and the spare up waits for a later left.
			Observable
				.Zip( this.GetComponent<Gesture>().OnSwipeUpAsObservable, this.GetComponent<Gesture>().OnSwipeLeftAsObservable )
				.Subscribe( _ => {
					this.GetPresenter().Next();
					this.GetComponent<Image>().raycastTarget = false;
				} )
				.AddTo( this );

			this
				.GetPresenter()
				.OnFinishAnimationAsObservable()
				.Where( timelineName => CAN_NEXT_TIMELINE_NAME_LIST.Any( x => x == timelineName ) )
				.Subscribe( _ => this.GetComponent<Image>().raycastTarget = true);
		}
	}
}
