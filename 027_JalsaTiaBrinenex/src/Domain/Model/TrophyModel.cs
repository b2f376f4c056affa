/*
 * Describes one trophy: its image, the play count needed to earn it, and the praise voice clip.
 * All three values are set through the constructor.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model {
    public class TrophyModel : ITrophyModel {
        public TrophyModel( Sprite image, int requiredPlayCount, AudioClip praiseVoice ) {
            Image = image;
            RequiredPlayCount = requiredPlayCount;
            PraiseVoice = praiseVoice;
        }

        public Sprite Image { get; set; }
        public int RequiredPlayCount { get; set; }
        public AudioClip PraiseVoice { get; set; }
    }
}
