/*
 * A make-box entry for cheeks: it adds a CheeksName to the icon and cosmetics sprites held by
 * MakeBoxEntity and fixes MakeType to Cheeks, so code holding the abstract base reads the category
 * from MakeType. The list type stores entries in a ScriptableObject asset.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Data.Entity.MakeBox;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.Cosmetics
{
    [Serializable]
    public class MakeBoxCheeksEntityList : ScriptableObjectGenericEntityList<MakeBoxCheeksEntity>
    {}
    
    [Serializable]
    public class MakeBoxCheeksEntity : MakeBoxEntity
    {
        [SerializeField]
        private CheeksName cheeksName;

        public override MakeType MakeType { get { return MakeType.Cheeks; } }
        public CheeksName CheeksName { get { return cheeksName; } }
    }
}
