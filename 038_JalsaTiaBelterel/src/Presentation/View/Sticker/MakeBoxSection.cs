/*
 * Builds the make-box list when it starts. For each model the presenter returns, one icon is
 * created from the serialized prefab and added under this object with that model. The icons follow
 * the list order, and an empty list leaves the section without icons.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Sticker
{
	/// <summary>
	/// メイクボックスのセクション
	/// </summary>
	public class MakeBoxSection : UIBehaviour, IView
	{
		////////////////////////////////////////////////////////
		//
		//  パラメータ
		//
		////////////////////////////////////////////////////////

		#region パラメータ（非公開用）

		private GameObject PrefabMakeBoxIcon => prefabMakeBoxIcon;

		#endregion


		#region パラメータ（シリアライズ用）

		/// <summary>
		/// プレハブ：メイクボックスのアイコン
		/// </summary>
		[SerializeField]
		private GameObject prefabMakeBoxIcon;

		#endregion


		////////////////////////////////////////////////////////
		//
		//  ライフサイクルメソッド
		//
		////////////////////////////////////////////////////////

		#region ライフサイクルメソッド(EventSystems)

		protected override void Start()
		{
			base.Start();

			// メイクボックスのアイコンを生成
			foreach (var model in this.GetPresenter().GetMakeBoxModelList())
			{
				transform.AddChildView<MakeBoxIcon, IMakeBoxModel>(PrefabMakeBoxIcon, model
					);
			}
		}

		#endregion
	}
}
