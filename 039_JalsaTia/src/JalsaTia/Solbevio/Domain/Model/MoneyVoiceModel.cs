/*
 * Pairs a money amount with a voice clip; PrimaryId is the amount, so these records are keyed by
 * amount.
 */
using CAFU.Core.Domain.Model;
using CAFU.ScriptableModel.Utility;
using UnityEngine;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class MoneyVoiceModel : IModel, IPrimaryId
    {
        public MoneyVoiceModel()
        {
        }

        public int Money { get; set; }
        public AudioClip Voice { get; set; }

        public int PrimaryId => Money;
    }
}
