/*
 * Pairs a rest type with a voice clip; PrimaryId is the enum's integer value, so records are keyed
 * by rest type.
 */
using CAFU.Core.Domain.Model;
using CAFU.ScriptableModel.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class RestVoiceModel : IModel, IPrimaryId
    {
        public RestVoiceModel()
        {
        }

        public RestType RestType { get; set; }
        public AudioClip Voice { get; set; }

        public int PrimaryId => (int) RestType;
    }
}
