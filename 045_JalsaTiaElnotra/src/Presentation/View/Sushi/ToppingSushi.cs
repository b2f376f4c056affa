/*
 * Lets the player drag a topping image. On release, a presenter drop index other than -1 means a
 * preparation slot is under it, and the topping is applied to that slot. The image always snaps
 * back to where the press began.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class ToppingSushi : UIBehaviour, IInjectableView<ISushiModel>
	{
		private Vector3 OriginalPosition { get; set; }

		private ISushiModel ToppingSushiModel { get; set; }

		public void Inject(ISushiModel model)
		{
			this.ToppingSushiModel = model;
		}

		protected override void Start()
		{
			base.Start();
			this.RegisterEventActivationHandler();

			this.GetComponent<Image>().sprite = this.ToppingSushiModel.SushiImage;
			this.GetComponent<Image>().SetNativeSize();
			this.OnPointerDownAsObservable()
				.Subscribe(_ =>
				{
					// Saved on each press so release can return the image, whether or not the drop
					// was applied.
					this.OriginalPosition = this.transform.localPosition;
				});

			this.OnDragAsObservable()
				.Subscribe(pointerEventData =>
				{
					var globalMousePos = new Vector3();
					RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, pointerEventData.position, Camera.main, out globalMousePos);
					this.transform.position = globalMousePos;
				})
				;

			this.OnEndDragAsObservable()
				.Subscribe(PointerEventData =>
				{
					if (this.GetPresenter().GetDropMakeSushiIndex() != -1)
					{
						this.GetPresenter().DroppedToppingSushi(this.ToppingSushiModel, this.GetPresenter().GetDropMakeSushiIndex());
					}
					this.transform.localPosition = this.OriginalPosition;
				})
				;

		}		
	}
}
