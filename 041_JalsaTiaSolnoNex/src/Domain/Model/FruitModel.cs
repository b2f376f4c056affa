/*
 * Describes one fruit type and supplies its four sprites through delegates given at construction.
 * Each image property calls its delegate on every read, so the sprite is fetched on demand and
 * never cached here.
 */
using System;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class FruitModel : IFruitModel
    {
        readonly Func<Sprite> getOrderImage;
        readonly Func<Sprite> getDropFruitButtonImage;
        readonly Func<Sprite> getDropFruitDropImage;
        readonly Func<Sprite> getEatingImage;

        /// <summary>
        /// No delegate is checked for null; a null delegate throws NullReferenceException only when
        /// its property is read, not at construction.
        /// </summary>
        public FruitModel(FruitType fruitType, Func<Sprite> getOrderImage, Func<Sprite> getDropFruitButtonImage, Func<Sprite> getDropFruitDropImage, Func<Sprite> getEatingImage)
        {
            FruitType = fruitType;
            this.getOrderImage = getOrderImage;
            this.getDropFruitButtonImage = getDropFruitButtonImage;
            this.getDropFruitDropImage = getDropFruitDropImage;
            this.getEatingImage = getEatingImage;
        }

        public FruitType FruitType { get; }
        public Sprite OrderImage => getOrderImage.Invoke();
        public Sprite DropFruitButtonImage => getDropFruitButtonImage.Invoke();
        public Sprite DropFruitDropImage => getDropFruitDropImage.Invoke();
        public Sprite EatingImage => getEatingImage.Invoke();
    }
}
