/*
 * Serializable item record holding id, name, price, score, sprite and ItemType; ItemModel repeats
 * these fields and adds PrimaryId from Id.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class ItemEntity : IGenericEntity
    {
        public int Id;
        public string Name;
        public int Price;
        public int Score;
        public Sprite Sprite;
        public ItemType ItemType;
    }
}
