/*
 * Declares a singleton use case that reports and switches between normal and practice play modes.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public interface IPlayModeUseCase : ISingletonUseCase
    {

        bool IsNormalMode();
        bool IsPracticeMode();
        void SetNormalMode();
        void SetPracticeMode();


    }
}
