/*
 * Builds CardDetailPresenter. It assigns the timeline, routing, card lookup and shown-card use
 * cases that GetLalapiCard and CloseScene rely on. No Initialize call follows, because the
 * presenter has no setup step of its own.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Presentation.Presenter
{
    public partial class CardDetailPresenter
    {
        public new class Factory : DefaultPresenterFactory<CardDetailPresenter>
        {
            protected override void Initialize(CardDetailPresenter instance)
            {
                // The base presenter setup runs before the presenter's own use cases are assigned.
                base.Initialize(instance);

                // TimelineUseCase
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CardDetail, TimelineEntity.CardDetail>.Factory().Create();

                // RoutingUseCase
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                
                // GetLalapiCardUseCase
                instance.GetLalapiCardUseCase = new LalapiCardUseCase.Factory().Create();

                // ShowLalapiCardUseCase
                instance.ShowLalapiCardUseCase = new ShowLalapiCardUseCase.Factory().Create();
            }
        }
    }
}
