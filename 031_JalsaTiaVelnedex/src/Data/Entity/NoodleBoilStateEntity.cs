/*
 * Keeps a bomb sprite and a voice clip in serialized fields and exposes both read-only through
 * INoodleBoilStateEntity.
 */
using System;
using UnityEngine;

namespace JalsaTia.Velnedex.Data.Entity
{
    [Serializable]
    public class NoodleBoilStateEntity : INoodleBoilStateEntity
    {
        [SerializeField]
        private Sprite bombSprite;
        [SerializeField]
        private AudioClip voice;

        public Sprite BombSprite => bombSprite;
        public AudioClip Voice => voice;
    }

}
