/*
 * Declares the presenter contract that all avatar presenters share, giving access to the avatar
 * use case.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Domain.UseCase;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public interface IAvatarPresenter : IPresenter
    {
        IAvatarUseCase AvatarUseCase { get; }
    }
}
