/*
 * Wraps one background Texture2D, assigned in the inspector and exposed read-only through Image.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class BackgroundEntity : GenericEntity
    {
        [SerializeField]
        private Texture2D image;

        public Texture2D Image { get { return image; } }
    }
}
