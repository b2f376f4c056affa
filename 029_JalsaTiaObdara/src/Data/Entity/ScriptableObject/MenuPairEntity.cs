/*
 * Serializable pair linking a MenuType key to its scene, timeline and sprite data.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate.Menu;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class MenuPairEntity : GenericPairEntity<MenuType, MenuEntity>
    { }
}
