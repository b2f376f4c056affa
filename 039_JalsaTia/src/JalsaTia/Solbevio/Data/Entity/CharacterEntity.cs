/*
 * Serializable character record: an int Id plus bust-up and pin sprites, mirrored by
 * CharacterModel.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class CharacterEntity : IGenericEntity
    {
        public int Id;
        public Sprite BustUpSprite;
        public Sprite PinSprite;
    }
}
