/*
 * Wraps a single StickersType so it can serve as the value side of StickersTypePairEntity. The
 * attribute is written with its full UnityEngine path because that namespace is not imported.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class StickersTypeEntity : IStickersTypeEntity
    {
        [UnityEngine.SerializeField]
        private StickersType stickersType;

        public StickersType StickersType { get { return stickersType; } }
    }
}
