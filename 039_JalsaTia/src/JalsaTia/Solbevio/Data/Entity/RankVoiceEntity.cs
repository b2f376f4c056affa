/*
 * Serializable row that ties a voice clip to an int Rank.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class RankVoiceEntity : IGenericEntity
    {
        public int Rank;
        public AudioClip Voice;
    }
}
