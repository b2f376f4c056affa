/*
 * Serializable row pairing an ItemType with a voice AudioClip; ItemTypeVoiceModel carries the same
 * two values.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class ItemTypeVoiceEntity : IGenericEntity
    {
        public ItemType ItemType;
        public AudioClip Voice;
    }
}
