/*
 * Serializable row that ties a voice clip to one item through ItemId.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class ItemVoiceEntity : IGenericEntity
    {
        public int ItemId;
        public AudioClip Voice;
    }
}
