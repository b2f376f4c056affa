/*
 * Holds a digit number and its serif sprite, filled in by DigitModelTranslator from a digit
 * entity.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace Domain.Model
{
    public class DigitModel : IDigitModel
    {
        public int Number { get; set; }
        
        public Sprite SerifImage { get; set; }
    }
}
