/*
 * Lets views in the TitleParent namespace reach the TitleParentPresenter through the singleton
 * TitleParent Controller. The namespace of the calling view decides which GetPresenter extension
 * applies.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Velnedex.Presentation.View.TitleParent
{
	/// <summary>タイトル親シーンのViewコンポーネントの拡張クラス</summary>
	public static class ViewExtension
	{
		/// <summary>
		/// パーツのインスタンスを取得
		/// </summary>
		/// <param name="view">ビュー。</param>
		public static TitleParentPresenter GetPresenter(this IView view)
		{
			return Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>.Instance.Presenter;
		}
	}
}
