/*
 * Resolves the Sticker presenter for any IView in this namespace through the singleton Controller,
 * ignoring the view argument.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;

namespace JalsaTia.Belterel.Presentation.View.Sticker
{
	public static class ViewExtension
	{
		public static StickerPresenter GetPresenter(this IView view)
		{
			return Controller<Controller, StickerPresenter, StickerPresenter.Factory>.Instance.Presenter;
		}
	}
}
