/*
 * Domain model for one Lorvora kind. It stores the LorvoraType directly and reads each of its five
 * visual properties through a delegate passed to the constructor. Every read of a property calls
 * its delegate again, so the value comes from the source at read time rather than being captured
 * once.
 */
using CAFU.Core.Domain.Model;
using System;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class LorvoraModel : ILorvoraModel
    {
        // シスコーンの個数は固定値なので5つで固定
        public const int LORVORA_COUNT = 5;

        /// <summary>
        /// None of the delegates is checked for null here. A null delegate throws
        /// NullReferenceException only when its property is read.
        /// </summary>
        public LorvoraModel(
            LorvoraType lorvoraType,
            Func<Sprite> getDeformationImage,
            Func<Sprite> getRealImage,
            Func<FlakeType> getFlakeType,
            Func<Color> getFlakeColor,
            Func<Texture> getFlakeParticleImage)
        {
            LorvoraType = lorvoraType;
            this.getDeformationImage = getDeformationImage;
            this.getRealImage = getRealImage;
            this.getFlakeType = getFlakeType;
            this.getFlakeColor = getFlakeColor;
            this.getFlakeParticleImage = getFlakeParticleImage;
        }

        public LorvoraType LorvoraType { get; }

        private readonly Func<Sprite> getDeformationImage;
        private readonly Func<Sprite> getRealImage;
        private readonly Func<FlakeType> getFlakeType;
        private readonly Func<Color> getFlakeColor;
        private readonly Func<Texture> getFlakeParticleImage;

        /// <summary>
        /// Nothing is cached, so repeated reads repeat the lookup and can return different objects
        /// if the source changes between calls.
        /// </summary>
        public Sprite DeformationImage => getDeformationImage.Invoke();
        public Sprite RealImage => getRealImage.Invoke();
        public FlakeType FlakeType => getFlakeType.Invoke();
        public Color FlakeColor => getFlakeColor.Invoke();
        public Texture FlakeParticleImage => getFlakeParticleImage.Invoke();
    }
}
