/*
 * Places the pour target for the current order and reports hits. On each person change from the
 * presenter, Render moves the aim vertically to match the order's Lorvora helping size and swaps
 * its icon. Guide objects entering this object's trigger or the overflow object's trigger are
 * forwarded to the presenter as aiming-area and overflow hits.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
	public class Aim : MonoBehaviour, IView
	{
		//======================================
		// Private readonly
		//======================================
		private static readonly Dictionary<HelpingType, float> POSITION_Y_MAP = new Dictionary<HelpingType, float>()
		{
			{ HelpingType.Large, -150f },
			{ HelpingType.Medium, -264.2f },
			{ HelpingType.Small, -378.4f }
		};

		//======================================
		// UnityInspector
		//======================================
		[SerializeField]
		private GameObject overflowGameObject = default;
		private GameObject OverflowGameObject => this.overflowGameObject;

		//======================================
		// UnityEventMethod
		//======================================
		private void Start()
		{
			this.GetPresenter().OnChangePersonAsObservable().Subscribe(_ => this.Render());
			this.OnTriggerEnter2DAsObservable()
				.Where(x => x.gameObject.GetComponent<Guide>() != null)
				.Subscribe(_ => this.GetPresenter().OnTriggerEnter2DIntoAimingArea());
			this.OverflowGameObject.OnTriggerEnter2DAsObservable()
				.Where(x => x.gameObject.GetComponent<Guide>() != null)
				.Subscribe(_ => this.GetPresenter().OnTriggerEnter2DIntoOverflowArea());
		}

		private void Render()
		{
			OrderModel orderModel = this.GetPresenter().GetCurrentOrderModel();
			// Throws unless the current order has a Lorvora helping and that helping is in
			// POSITION_Y_MAP.
			this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, POSITION_Y_MAP[orderModel.HelpingMap[SolnoNex.Domain.Enumerates.PourType.Lorvora]]);
			this.GetComponent<UnityEngine.UI.Image>().sprite = this.GetPresenter().GetCurrentPersonModel().AimIconImage;
		}
	}
}
