/*
 * Applied eye makeup. Unlike the cheeks, eyebrows and lips entries, it carries a second sprite,
 * MakeSubImage, beside the inherited MakeImage. It reports CosmeticsType.Eyes and stores an
 * EyesName that matches the make-box eyes entry.
 */
using System;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Data.Entity.Make;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.Makes
{
    [Serializable]
    public class MakeEyesEntityList : ScriptableObjectGenericEntityList<MakeEyesEntity>
    {}

    [Serializable]
    public class MakeEyesEntity : MakeEntity
    {
        [SerializeField]
        private Sprite makeSubImage;
        [SerializeField]
        private EyesName eyesName;

        public override CosmeticsType CosmeticsType { get { return CosmeticsType.Eyes; } }
        public Sprite MakeSubImage { get { return makeSubImage; } }
        public EyesName EyesName { get { return eyesName; } }
    }
}
