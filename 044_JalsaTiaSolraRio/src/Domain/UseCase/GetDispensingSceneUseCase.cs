/*
 * Chooses which dispensing scene to open from the dosage form stored in the prescription
 * repository, and returns that scene's fully qualified name.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Repository;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class GetDispensingSceneUseCase
        : IUseCase
    {
        private PrescriptionRepository PrescriptionRepository { get; set; }

        public string SceneName()
        {
            // Each of the four forms maps to its own Dispense scene; for example, Syrup gives the
            // name from SceneName.DispenseSyrup. Any other value falls to default and returns
            // null, so callers must check for null before loading a scene.
            switch (PrescriptionRepository.DosageFormType)
            {
                case DosageFormType.Ointment:
                    return Enumerates.SceneName.DispenseOintment.GetFullQualifiedSceneName();
                case DosageFormType.Powder:
                    return Enumerates.SceneName.DispensePowder.GetFullQualifiedSceneName();
                case DosageFormType.Syrup:
                    return Enumerates.SceneName.DispenseSyrup.GetFullQualifiedSceneName();
                case DosageFormType.Tablet:
                    return Enumerates.SceneName.DispenseTablet.GetFullQualifiedSceneName();
                default:
                    return null;
            }
        }

        private void Initialize()
        {
        }

        public class Factory
            : DefaultUseCaseFactory<GetDispensingSceneUseCase>
        {
            protected override void Initialize(GetDispensingSceneUseCase instance)
            {
                base.Initialize(instance);
                
                // The repository must be assigned here before SceneName is called.
                instance.PrescriptionRepository = new PrescriptionRepository.Factory().Create();
                
                instance.Initialize();
            }
        }
    }
}
