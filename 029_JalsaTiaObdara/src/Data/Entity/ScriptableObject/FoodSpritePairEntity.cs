/*
 * Serializable pair mapping a special-bento FoodType to an ordered list of its sprites.
 */
using System;
using System.Collections.Generic;
using CAFU.Generics.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class FoodSpritePairEntity : GenericPairEntity<FoodType, List<Sprite>>
    {
    }
}
