/*
 * Declares a serializable pair type from LevelType to int and a ScriptableObject list of those
 * pairs. Neither type adds members of its own.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using UnityEngine;

namespace JalsaTia.Torvivan.Data.Entity.ScriptableObject
{
    [Serializable]
    public class LevelEntity : GenericPairEntity<LevelType , int>
    {
    
    }
    public class LevelEntityList : ScriptableObjectGenericPairEntityList<LevelEntity>
    {
        
    }
}
