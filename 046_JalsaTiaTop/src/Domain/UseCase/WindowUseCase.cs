/*
 * Plays show and hide animations on any view that exposes an Animator by setting a trigger; the
 * trigger names must match trigger parameters defined in that view's Animator controller.
 */
using AccessorUtility;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Top.Domain.UseCase
{
    public class WindowUseCase : ISingletonUseCase
    {
        private const string AnimationTriggerNameShow = "Show";
        private const string AnimationTriggerNameHide = "Hide";

        public void Show(IAnimatorAccessor view)
        {
            view.Animator().SetTrigger(AnimationTriggerNameShow);
        }

        public void Hide(IAnimatorAccessor view)
        {
            view.Animator().SetTrigger(AnimationTriggerNameHide);
        }

        public class Factory : DefaultUseCaseFactory<WindowUseCase>
        {
        }
    }
}
