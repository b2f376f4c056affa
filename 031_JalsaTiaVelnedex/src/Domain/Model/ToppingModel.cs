/*
 * Holds one topping's type, sprites, voice clip, selection flag, assigned position and allowed
 * positions; ToppingTranslator fills it and Reload clears the choice.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Velnedex.Domain.Model
{
    public class ToppingModel : IToppingModel
    {
        public ToppingType Type { get; set; }
        public Sprite Sprite { get; set; }
        public Sprite IconSprite { get; set; }
        public AudioClip Voice { get; set; }
        public bool Selected { get; set; }
        public ToppingPosition AssignedPosition { get; set; }
        public List<ToppingPosition> AvailablePositionList { get; set; }

        public void Reload()
        {
            Selected = false;
            // Reload puts every topping back at U, the one position ToppingTranslator allows for
            // Seaweed.
            AssignedPosition = ToppingPosition.U;
        }
    }
}
