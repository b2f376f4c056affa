/*
 * Serializable row pairing a LostMoneyType with a voice AudioClip; LostMoneyVoiceModel carries the
 * same two values.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class LostMoneyVoiceEntity : IGenericEntity
    {
        public LostMoneyType LostMoneyType;
        public AudioClip Voice;
    }
}
