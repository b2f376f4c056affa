/*
 * Contract that returns a praise voice AudioClip on each call.
 */
using UnityEngine;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IPraiseVoiceUseCase : IUseCase
    {
        AudioClip GetVoiceAudioClip();
    }
}
