/*
 * Serializable record with a single shown flag in a private serialized field; unlike the other
 * records here it does not extend GenericEntity.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class ShownStatusEntity : IShownStatusEntity
    {
        [SerializeField]
        private bool shown;
        
        public bool Shown
        {
            get { return shown; }
            set { shown = value; }
        }
    }
}
