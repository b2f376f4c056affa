/*
 * Pairs an item id with a voice clip; PrimaryId returns ItemId unchanged, matching
 * ItemModel.PrimaryId for the same item.
 */
using CAFU.Core.Domain.Model;
using CAFU.ScriptableModel.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class ItemVoiceModel : IModel, IPrimaryId
    {
        public int ItemId { get; set; }
        public AudioClip Voice { get; set; }

        public int PrimaryId
        {
            get { return ItemId; }
        }
    }
}
