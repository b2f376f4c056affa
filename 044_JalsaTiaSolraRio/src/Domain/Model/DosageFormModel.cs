/*
 * Domain model for a dosage form: a fixed DosageFormType plus a delegate that fetches its sprite.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.Model
{
    public class DosageFormModel : IDosageFormModel
    {
        public DosageFormType DosageFormType { get; }

        /// <summary>
        /// Calls the delegate on every read, so the sprite is looked up again each time and is not
        /// cached; a null delegate throws NullReferenceException here, not in the constructor.
        /// </summary>
        public Sprite DosageFormImage => this.getDosageFormImage();

        private readonly Func<Sprite> getDosageFormImage;

        public DosageFormModel(DosageFormType dosageFormType, Func<Sprite> getDosageFormImage)
        {
            this.DosageFormType = dosageFormType;
            this.getDosageFormImage = getDosageFormImage;
        }
    }
}
