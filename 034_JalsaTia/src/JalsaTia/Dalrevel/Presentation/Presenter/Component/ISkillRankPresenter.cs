/*
 * Presenter that exposes a point use case plus concrete DigitUseCase and RankUseCase instances,
 * all read-only.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using Domain.UseCase;

namespace JalsaTia.Dalrevel.Presentation.Presenter.Component
{
    public interface ISkillRankPresenter : IPresenter
    {
        IPointUseCase TotalPointUseCase { get; }

        DigitUseCase DigitUseCase { get; }

        RankUseCase RankUseCase { get; }
    }
}
