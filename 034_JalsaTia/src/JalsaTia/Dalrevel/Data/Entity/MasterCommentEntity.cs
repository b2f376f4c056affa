/*
 * Serializable master comment record with an audio clip and a sprite in private serialized fields,
 * exposed as read-write properties; MasterCommentModelTranslator copies both into a model.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class MasterCommentEntity : GenericEntity, IMasterCommentEntity
    {
        [SerializeField]
        private AudioClip comment;

        public AudioClip Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        
        [SerializeField]
        private Sprite image;

        public Sprite Image
        {
            get { return image; }
            set { image = value; }
        }
    }
}
