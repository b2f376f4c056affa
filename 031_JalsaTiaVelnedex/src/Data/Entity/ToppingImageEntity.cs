/*
 * Keeps a topping's main sprite, icon sprite and voice clip in serialized fields;
 * ToppingTranslator copies all three into the ToppingModel it builds.
 */
using System;
using UnityEngine;

namespace JalsaTia.Velnedex.Data.Entity
{
    [Serializable]
    public class ToppingImageEntity : IToppingImageEntity
    {
        [SerializeField]
        private Sprite sprite;
        [SerializeField]
        private Sprite iconSprite;
        [SerializeField]
        private AudioClip voice;

        public Sprite Sprite => sprite;
        public Sprite IconSprite => iconSprite;
        public AudioClip Voice => voice;
    }

}
