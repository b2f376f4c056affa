/*
 * Contract that reports whether the introduction has been played and plays it.
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IIntroductionUseCase : IUseCase
    {
        bool HasBeenPlayed { get; }
        void Play();
    }
}
