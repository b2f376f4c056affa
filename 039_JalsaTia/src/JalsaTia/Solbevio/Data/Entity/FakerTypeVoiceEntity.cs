/*
 * Serializable row pairing a FakerType with a voice AudioClip; FakerTypeVoiceModel carries the
 * same two values.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class FakerTypeVoiceEntity : IGenericEntity
    {
        public FakerType FakerType;
        public AudioClip Voice;
    }
}
