/*
 * Declares lookups of the hair, clothing and face types available for a gender, each returned as a
 * sequence of enum values.
 */
using CAFU.Core.Domain.Repository;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Enumerates.Repository
{
    public interface IAvatarRepository : IRepository
    {
        IEnumerable<HairType> GetHairTypes(GenderType genderType);
        IEnumerable<ClothType> GetClothTypes(GenderType genderType);
        IEnumerable<FaceType> GetFaceTypes(GenderType genderType);
    }
}
