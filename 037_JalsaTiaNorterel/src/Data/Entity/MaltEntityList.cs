/*
 * Concrete ScriptableObjectGenericEntityList holding MaltEntity records; it adds no members.
 */
using System;
using CAFU.Core.Data.DataStore;
using CAFU.Generics.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.Entity
{
    [Serializable]
    public class MaltEntityList : ScriptableObjectGenericEntityList<MaltEntity>
    {
    }
}
