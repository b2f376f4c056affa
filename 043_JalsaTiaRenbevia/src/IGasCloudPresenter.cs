/*
 * Lets any IGasCloudPresenter switch the gas cloud's speed state by a float rate and watch
 * GasCloudSpeedState changes, both by forwarding straight to its GasCloudUseCase.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;

public interface IGasCloudPresenter : IPresenter
{
    IGasCloudUseCase GasCloudUseCase { get; }
}

public static class IGasCloudPresenterExtension
{
    public static void SwitchSpeedState(this IGasCloudPresenter presenter, float rate)
    {
        presenter.GasCloudUseCase.SwitchSpeedState(rate);
    }

    public static IObservable<GasCloudSpeedState> OnChangeSpeedStateAsObsevable(this IGasCloudPresenter presenter)
    {
        return presenter.GasCloudUseCase.OnChangeSpeedStateAsObsevable();
    }
}
