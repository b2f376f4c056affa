/*
 * Lets any view reach the word selection presenter through the scene controller's singleton
 * instance; the view argument itself is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;


namespace JalsaTia.Brinenex.Presentation.View.SelectWord
{
    public static class ViewExtension
    {
        public static SelectWordPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
