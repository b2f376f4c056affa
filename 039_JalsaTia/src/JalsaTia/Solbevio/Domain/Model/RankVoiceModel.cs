/*
 * Pairs a rank number with its voice clip.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class RankVoiceModel : IModel
    {
        public int Rank { get; set; }
        public AudioClip Voice { get; set; }
    }
}
