/*
 * Serializable pair linking a ClerkType key to that clerk's ClerkEntity data.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class ClerkPairEntity : GenericPairEntity<ClerkType, ClerkEntity>
    { }
}
