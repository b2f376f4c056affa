/*
 * Serializable row that ties a voice clip to an int Money amount.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class MoneyVoiceEntity : IGenericEntity
    {
        public int Money;
        public AudioClip Voice;
    }
}
