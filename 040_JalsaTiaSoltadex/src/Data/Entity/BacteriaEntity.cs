/*
 * Serializable record pairing a numeric Id with a BacteriaType; BacteriaModelTranslator copies
 * both into a BacteriaModel.
 */
using System;
using JalsaTia.Soltadex.Application.Enumerates;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Soltadex.Data.Entity
{
    [Serializable]
    public class BacteriaEntity : IGenericEntity
    {
        public int Id;
        public BacteriaType BacteriaType;
    }
}
