/*
 * Slides the sushi image right by 3033.05 units (2768 + 265.05) over 25 seconds, starting from its
 * anchored x at Start and keeping y unchanged.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class Sushi : MonoBehaviour, IInjectableView<ISushiStateModel>
	{
		private ISushiStateModel SushiModel { get; set; }

		public void Inject(ISushiStateModel model)
		{
			this.SushiModel = model;
		}

		private void Start()
		{
			var rectTransform = this.GetComponent<RectTransform>();
		
			ObservableTween
				.Tween(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.x + 2768f + 265.05f, 25.0f)
				.Subscribe(positionX =>
				{
					rectTransform.anchoredPosition = new Vector2(positionX, rectTransform.anchoredPosition.y);
				})
				.AddTo(this);
		}
	}
}
