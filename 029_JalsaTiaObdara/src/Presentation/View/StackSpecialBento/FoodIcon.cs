/*
 * Makes one food icon that can be dragged. Begin drag stores its model as the presenter's selected
 * food, and each drag event forwards the pointer data. End drag, or the application pausing, ends
 * the drag and clears the selection. Inject must run before Start, because Start reads the model's
 * sprite.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	[RequireComponent(typeof(Image))]
	public class FoodIcon : UnityEngine.EventSystems.UIBehaviour, IInjectableView<IFoodModel>
	{
		/// <summary>
		/// This is set by Inject, and Start dereferences it without a null check.
		/// </summary>
		private IFoodModel foodModel = default;

		protected override void Start()
		{
			//モデルから自身に必要な情報だけを取得
			GetComponent<Image>().sprite = foodModel.Sprite;

			this.OnBeginDragAsObservable()
				.Subscribe(_ => {

					//ホームから選んだフードが何であるかを設定する
					this.GetPresenter().SetSelectedFoodModel(this.foodModel);

				})
				.AddTo(this);

			this.OnDragAsObservable()
				.Subscribe(eventData => {

					//ドラッグしている
					this.GetPresenter().Drag(eventData);

				})
				.AddTo(this);

			// Merging the pause stream means that a drag cut off by a pause still runs EndDrag and
			// clears the selection.
			Observable
				.Merge(
					this.OnEndDragAsObservable().AsUnitObservable(),
					//アプリが中断されたらドラッグを終了させる
					MainThreadDispatcher.OnApplicationPauseAsObservable().AsUnitObservable())
				.Subscribe(_ => {

				//子要素の破棄
				this.GetPresenter().EndDrag();
					//内部の選んだフードを初期化
					this.GetPresenter().ClearSelectedFoodModel();

				})
				.AddTo(this);

		}

		public void Inject(IFoodModel model)
		{
			foodModel = model;
		}
	}
}
