/*
 * On the first pointer-down, calls the wash-clothes presenter's Next, and the Controller's OnNext
 * subscription then plays the next timeline. Later presses are ignored for the life of the
 * component.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torvivan.Presentation.View.WashClothes
{
	public class Pointer : UIBehaviour, IButtonView
	{
		//=================================================================
		// Lifecycle
		//=================================================================
		protected override void Start()
		{
			base.Start();

			// アタックタップ
			this
				.OnPointerDownAsObservable()
				.Take( 1) // ボタンの対決が確定する前に押されても通用するように
				.Subscribe( _ => this.GetPresenter().Next() )
				.AddTo( this );
		}
	}
}
