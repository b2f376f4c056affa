/*
 * Serializable row pairing a BackType with a voice AudioClip; BackTypeVoiceModel carries the same
 * two values.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class BackTypeVoiceEntity : IGenericEntity
    {
        public BackType BackType;
        public AudioClip Voice;
    }
}
