/*
 * Pairs an ItemType with its voice clip; PrimaryId casts the enum to int, so each ItemType value
 * yields its own id.
 */
using CAFU.Core.Domain.Model;
using CAFU.ScriptableModel.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class ItemTypeVoiceModel : IModel, IPrimaryId
    {
        public ItemType ItemType { get; set; }
        public AudioClip Voice { get; set; }

        public int PrimaryId
        {
            get { return (int) ItemType; }
        }
    }
}
