/*
 * Creates one make-sushi slot view per model in the presenter's list at Start; each slot then
 * positions itself from its own model's index.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Model;
using System.Linq;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class MakeSushies : MonoBehaviour, IView
	{
		[SerializeField]
		private GameObject prefabMakeSushi = default;
		private GameObject PrefabMakeSushi => this.prefabMakeSushi;

		private void Start()
		{
			this.GetPresenter().GetMakeSushiModelList().ToList()
				.ForEach(x =>
				{
					this.transform.AddChildView(this.PrefabMakeSushi, x);
				});
		}
	}
}
