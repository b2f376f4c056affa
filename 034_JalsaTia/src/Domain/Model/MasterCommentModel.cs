/*
 * Pairs an audio clip with a sprite; MasterCommentModelTranslator fills both from a master comment
 * entity.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace Domain.Model
{
    public class MasterCommentModel : IMasterCommentModel
    {
        public AudioClip Comment { get; set; }
        
        public Sprite Image { get; set; }
    }
}
