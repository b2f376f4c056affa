/*
 * Exposes two public UniRx subjects for loading and reshooting, which any holder can both push to
 * and subscribe to. The factory adds no setup beyond the base initialization.
 */
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public class PhotographyUseCase : IUseCase
    {
        public class Factory : DefaultUseCaseFactory<PhotographyUseCase>
        {
            protected override void Initialize(PhotographyUseCase instance)
            {
                base.Initialize(instance);
            }
        }

        public ISubject<Unit> OnLoadSubject { get; } = new Subject<Unit>();

        public ISubject<Unit> OnReshootSubject { get; } = new Subject<Unit>();
    }
}
