/*
 * Caches its ScrollRect in Start before the drag-begin, drag and drag-end steps are set up, so
 * those steps find the component already assigned.
 */
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Belterel.Presentation.View.Sticker
{
	/// <summary>
	/// メイクボックスのスクロールビュー
	/// </summary>
	public partial class MakeBoxScrollView : UIBehaviour, IView
	{
		////////////////////////////////////////////////////////
		//
		//  パラメータ
		//
		////////////////////////////////////////////////////////

		#region パラメータ（非公開用）

		private ScrollRect ScrollRect { get; set; }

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

			Initialize();
			StartOnBeginDrag();
			StartOnDrag();
			StartOnEndDrag();
		}

		#endregion


		////////////////////////////////////////////////////////
		//
		//  非公開メソッド
		//
		////////////////////////////////////////////////////////

		#region 非公開メソッド

		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{
			// The ScrollRect is looked up once on this GameObject and is null if none sits on the
			// same object.
			ScrollRect = GetComponent<ScrollRect>();
		}

		#endregion
	}
}
