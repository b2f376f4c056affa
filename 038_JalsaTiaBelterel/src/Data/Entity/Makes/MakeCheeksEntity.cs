/*
 * Applied cheek makeup: it adds a CheeksName to MakeEntity's image and reports
 * CosmeticsType.Cheeks. This is the same CheeksName enum the make-box cheeks entry uses, so the
 * two can be matched by name.
 */
using System;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Data.Entity.Make;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.Makes
{
    [Serializable]
    public class MakeCheeksEntityList : ScriptableObjectGenericEntityList<MakeCheeksEntity>
    {}

    [Serializable]
    public class MakeCheeksEntity : MakeEntity
    {
        [SerializeField]
        private CheeksName cheeksName;

        public override CosmeticsType CosmeticsType { get { return CosmeticsType.Cheeks; } }
        public CheeksName CheeksName { get { return cheeksName; } }   
    }
}
