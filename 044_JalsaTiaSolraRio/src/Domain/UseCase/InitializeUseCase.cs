/*
 * Resets or tears down state held across a session. Rewind obtains the family, prescription and
 * tablet prescription repositories through their factories and rewinds each one. Destroy calls
 * Factory<T>.Destroy for the routing and transition use cases and for the same three repositories.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Repository;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class InitializeUseCase
        : IUseCase
    {
        public void Rewind()
        {
            new FamilyRepository.Factory().Create()
                .Rewind();

            new PrescriptionRepository.Factory().Create()
                .Rewind();

            new TabletPrescriptionRepository.Factory().Create()
                .Rewind();
        }

        public void Destroy()
        {
            // Destroy covers two more types than Rewind: the routing and transition use cases are
            // only destroyed and are never rewound.
            Factory<RoutingUseCase>.Destroy();
            Factory<TransitionUseCase>.Destroy();
            Factory<FamilyRepository>.Destroy();
            Factory<PrescriptionRepository>.Destroy();
            Factory<TabletPrescriptionRepository>.Destroy();
        }
        
        private void Initialize()
        {
        }

        public class Factory
            : DefaultUseCaseFactory<InitializeUseCase>
        {
            protected override void Initialize(InitializeUseCase instance)
            {
                base.Initialize(instance);

                instance.Initialize();
            }
        }
    }
}
