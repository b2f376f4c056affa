/*
 * Character model with two sprites; PrimaryId returns Id, so lookups by primary id use the
 * character's own Id.
 */
using CAFU.Core.Domain.Model;
using CAFU.ScriptableModel.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class CharacterModel : IModel, IPrimaryId
    {
        public int Id { get; set; }
        public Sprite BustUpSprite { get; set; }
        public Sprite PinSprite { get; set; }

        public int PrimaryId
        {
            get { return Id; }
        }
    }
}
