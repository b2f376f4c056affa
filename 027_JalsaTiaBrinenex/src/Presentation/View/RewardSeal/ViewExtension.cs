/*
 * Lets any view reach the reward seal presenter through the scene controller's singleton instance;
 * the view argument itself is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.RewardSeal
{
    public static class ViewExtension
    {
        public static RewardSealPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
