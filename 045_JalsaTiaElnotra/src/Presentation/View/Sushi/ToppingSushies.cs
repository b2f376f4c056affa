/*
 * Creates one topping view under this transform for each topping model the presenter lists at
 * Start, passing each model to its instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Model;
using System.Linq;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class ToppingSushies : MonoBehaviour, IView
	{
		[SerializeField]
		private GameObject prefabToppingSushi = default;
		private GameObject PrefabToppingSushi => this.prefabToppingSushi;

		private void Start()
		{
			this.GetPresenter().GetToppingSushiModelList().ToList()
				.ForEach(x =>
				{
					this.transform.AddChildView(this.PrefabToppingSushi, x);
				});
		}
	}
}
