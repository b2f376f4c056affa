/*
 * Lets any character-screen view reach its CharacterPresenter through the Presenter of the single
 * Controller instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.Character
{
    public static class ViewExtension
    {
        public static CharacterPresenter GetPresenter(this IView view)
        {
            var controller = Controller.Instance;

            return controller.Presenter;
        }
    }
}
