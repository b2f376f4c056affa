/*
 * Concrete ScriptableObjectGenericEntityList of SoybeanEntity records, declaring no members of its
 * own.
 */
using System;
using CAFU.Core.Data.DataStore;
using CAFU.Generics.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.Entity
{
    [Serializable]
    public class SoybeanEntityList : ScriptableObjectGenericEntityList<SoybeanEntity>
    {
    }
}
