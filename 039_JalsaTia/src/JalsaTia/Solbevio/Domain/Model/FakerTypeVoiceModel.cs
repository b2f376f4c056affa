/*
 * Pairs a FakerType with its voice clip; PrimaryId casts the enum to int, so each FakerType value
 * yields its own id.
 */
using CAFU.Core.Domain.Model;
using CAFU.ScriptableModel.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class FakerTypeVoiceModel : IModel, IPrimaryId
    {
        public FakerType FakerType { get; set; }
        public AudioClip Voice { get; set; }

        public int PrimaryId
        {
            get { return (int) FakerType; }
        }
    }
}
