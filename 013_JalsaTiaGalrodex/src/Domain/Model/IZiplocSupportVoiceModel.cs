/*
 * Exposes the support voice audio clips as a plain array.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IZiplocSupportVoiceModel : IModel
    {
        AudioClip[] SupportVoices { get; }
    }
}
