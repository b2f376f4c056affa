/*
 * Holds the Sprite for one effects button, set in the inspector and read through Image.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class EffectsButtonEntity : GenericEntity
    {
        [SerializeField]
        private Sprite image;

        public Sprite Image { get { return image; } }
    }
}
