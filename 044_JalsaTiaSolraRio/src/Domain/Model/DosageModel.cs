/*
 * Domain model for a dosage: a fixed DosageType plus a delegate that supplies its sprite.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.Model
{
    public class DosageModel : IDosageModel
    {
        public DosageType DosageType { get; }

        /// <summary>
        /// The delegate runs on every read, with no caching; a null delegate fails only when this
        /// property is read.
        /// </summary>
        public Sprite DosageImage => this.getDosageImage();

        private readonly Func<Sprite> getDosageImage;

        public DosageModel(DosageType dosageType, Func<Sprite> getDosageImage)
        {
            this.DosageType = dosageType;
            this.getDosageImage = getDosageImage;
        }
    }
}
