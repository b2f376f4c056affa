/*
 * Exposes one read-write practice-mode flag through a singleton use case.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;

namespace Domain.UseCase
{
    public interface IPracticeUseCase : ISingletonUseCase
    {
        bool PracticeMode { get; set; }
    }
}
