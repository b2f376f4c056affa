/*
 * A serializable record holding one avatar prefab, set in the Unity inspector through the private
 * field and read only through Prefab.
 */
using System;
using JalsaTia.Belterel.Data.Entity.Make;
using JalsaTia.Belterel.Data.Entity.Makes;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class AvatarEntity : IAvatarEntity
    {
        [SerializeField]
        private GameObject prefab;

        public GameObject Prefab { get { return prefab; } }
    }
}
