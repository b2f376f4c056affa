/*
 * Item model with public mutable fields that mirror ItemEntity one for one; PrimaryId returns Id,
 * so a model is keyed by item id.
 */
using CAFU.Core.Domain.Model;
using CAFU.ScriptableModel.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class ItemModel : IModel, IPrimaryId
    {
        public int Id;
        public string Name;
        public int Price;
        public int Score;
        public Sprite Sprite;
        public ItemType ItemType;

        public int PrimaryId
        {
            get { return Id; }
        }
    }
}
