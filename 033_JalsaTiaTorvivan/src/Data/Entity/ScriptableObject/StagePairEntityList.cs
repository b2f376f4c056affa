/*
 * Maps each LevelType to a list of StageEntity values. The mapping is stored as serializable pairs
 * inside a ScriptableObject list, and none of the three types adds members.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using UnityEngine;

namespace JalsaTia.Torvivan.Data.Entity.ScriptableObject
{
    [Serializable]
    public class StagePairEntity : GenericPairEntity<LevelType , StageListEntity>
    {
    
    }
    
    [Serializable]
    public class StageListEntity : GenericListEntity<StageEntity>
    {
        
    }
    public class StagePairEntityList : ScriptableObjectGenericPairEntityList<StagePairEntity>
    {
        
    }
}
